/*
 * Lets a UI item follow the pointer while dragged; DressupManager1.EndDrag restores the stored
 * start position afterwards.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {

	public Camera myCamera;
	public int myGroup;
	public int myID;
	public Vector3 myStartPos;
	public GameObject myPart;
	void Start () {
		myStartPos = transform.localPosition;
	}
	void Update () {
	}
	public void OnDrag()
	{
		transform.position = myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,100)); 
		// Becoming the last sibling draws the item above the others in its parent.
		transform.SetAsLastSibling();
	}
}
