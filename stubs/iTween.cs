// Stand-in for the iTween tweening library: MoveTo and ScaleTo move or scale an object to a value
// over a time, evenly, frame by frame, as a component on that object.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float startTime, duration;
	bool scale;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Add(target, target.transform.position, position, time, false);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Add(target, target.transform.localScale, scale, time, true);
	}

	static void Add(GameObject target, Vector3 from, Vector3 to, float time, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.startTime = Time.time;
		tween.duration = time;
		tween.scale = scale;
	}

	void Update()
	{
		float t = duration <= 0 ? 1 : Math.Min(1, (Time.time - startTime) / duration);
		Vector3 value = from + (to - from) * t;
		if (scale) { transform.localScale = value; }
		else { transform.position = value; }
		if (t >= 1) { Destroy(this); }
	}
}
