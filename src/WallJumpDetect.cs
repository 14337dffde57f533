using UnityEngine;

public class WallJumpDetect : MonoBehaviour
{
    public CharacterController charac;
    int walls;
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
        {
            walls++;
            charac.wallClose=true ;
        }
    }
    private void OnTriggerExit(Collider collision)
    {
        // The flag clears once no wall is left touching the trigger.
        if (collision.gameObject.layer == LayerMask.NameToLayer("Wall"))
            charac.wallClose= --walls > 0;
    }
}
