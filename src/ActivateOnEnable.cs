using UnityEngine;
using System.Collections;

// If you want, you can use this component to activate easytween when you want.
public class ActivateOnEnable : MonoBehaviour {

    public float delaySec;
    public EasyTween EasyTweenStart;

    /// <summary>
    /// Must run through StartCoroutine. The delay stalls while timeScale is 0.
    /// </summary>
    public IEnumerator PlayTween()
    {
        yield return new WaitForSeconds(delaySec);
        EasyTweenStart.OpenCloseObjectAnimation();
    }
}
