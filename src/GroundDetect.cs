/*
 * Holds a CharacterController reference; Start does nothing.
 */
using UnityEngine;

public class GroundDetect : MonoBehaviour
{
    public CharacterController charac;
    private void Start()
    {

    }
}
