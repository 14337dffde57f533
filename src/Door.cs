using UnityEngine;

public class Door : MonoBehaviour
{
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
       anim = GetComponent<Animator>();
    }
    /// <summary>
    /// Any collider entering the trigger opens the door; the other object is never checked.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // The open and close flags are always set as a pair, so the animator never sees both true
        // at once.
        anim.SetBool("DoorOpen", true);
        anim.SetBool("DoorClose", false);
    }
    private void OnTriggerExit(Collider other)
    {
        anim.SetBool("DoorOpen", false);
        anim.SetBool("DoorClose", true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
