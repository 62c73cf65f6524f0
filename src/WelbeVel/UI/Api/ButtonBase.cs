using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI.Api
{
    /// <summary>
    /// A behaviour on a Button whose clicks run OnClick.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public abstract class ButtonBase : MonoBehaviour
    {
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        protected abstract void OnClick();
    }
}
