/*
 * Checks that a Door's trigger sets DoorOpen or DoorClose as another box enters or leaves it. It
 * also checks that HeadLookAt hands its target and weights to the animator's look-at, and that
 * application focus locks and frees the cursor.
 */
using UnityEngine;
using Xunit;

public class DoorAndHeadTests : SceneTest
{
    [Fact]
    public void DoorOpensWhileAColliderIsInside()
    {
        GameObject door = new GameObject("Door");
        Animator animator = door.AddComponent<Animator>();
        door.AddComponent<Door>();
        door.AddComponent<BoxCollider>().isTrigger = true;
        GameObject visitor = new GameObject("Visitor");
        // Both boxes are unit-sized at the origin, so the first frame already reports them
        // overlapping.
        visitor.AddComponent<BoxCollider>();
        Frames(1);
        Assert.True(animator.GetBool("DoorOpen"));
        Assert.False(animator.GetBool("DoorClose"));
        // At z = 3 the boxes are apart, so the second frame sends the exit.
        visitor.transform.position = new Vector3(0, 0, 3);
        Frames(1);
        Assert.False(animator.GetBool("DoorOpen"));
        Assert.True(animator.GetBool("DoorClose"));
    }

    [Fact]
    public void HeadLooksAtTargetAndFocusLocksCursor()
    {
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(1, 2, 3);
        GameObject player = new GameObject("Player");
        Animator animator = player.AddComponent<Animator>();
        HeadLookAt head = player.AddComponent<HeadLookAt>();
        head.target = target.transform;
        head.bodyWeight = 0.3f;
        head.headWeight = 0.8f;
        Frames(1);
        Near(target.transform.position, animator.goals["LookAt"]);
        // The weights are stored as (weight, body, head), so the overall weight here is 1.
        Near(new Vector3(1, 0.3f, 0.8f), animator.goals["LookAtWeights"]);

        Engine.Focus(true);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Engine.Focus(false);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }
}
