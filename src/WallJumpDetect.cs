using UnityEngine;

public class WallJumpDetect : MonoBehaviour
{
    public CharacterController charac;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        
        // Only objects on the "Wall" layer set the flag; charac must be assigned.
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall"))
            charac.wallClose=true ;
    }
    private void OnTriggerExit(Collider collision)
    {
        // Leaving any one wall clears the flag, even if another wall is still touching the
        // trigger.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Wall"))
            charac.wallClose= false;
    }
}
