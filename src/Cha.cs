using UnityEngine;
using DG.Tweening;
public class Cha : MonoBehaviour {
    // Use this for initialization
    void Start () {
        PlayAni();
	}

    void PlayAni()
    {
        // Shakes up to 40 units in x and y for one second, after a one-second delay.
        transform.DOShakePosition(1f, new Vector3(40, 40, 0)).SetDelay(1f); ;
    }

}
