/*
 * Turns head and body toward the target during the animator's IK pass, using the set weights. It
 * also locks the cursor while the application has focus and frees it when focus is lost.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class HeadLookAt : MonoBehaviour
{
    public Transform target;
    public float headWeight;
    public float bodyWeight;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void OnAnimatorIK(int layerIndex)
    {
        anim.SetLookAtPosition(target.transform.position);
        anim.SetLookAtWeight(1,bodyWeight, headWeight);
    }

    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }
}
