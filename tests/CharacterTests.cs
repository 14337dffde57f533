/*
 * Checks, through a player object carrying an Animator and a CharacterController, that held keys,
 * scroll and jump drive the controller's state and the animator parameters it sets. It also checks
 * that foot IK goals appear only on walkable ground inside the layer mask, and that a trigger box
 * with WallJumpDetect reports walls. Each test adds whatever ground, wall or crate it needs to the
 * player built in the constructor.
 */
using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest
{
    readonly GameObject player;
    readonly Animator animator;
    readonly CharacterController character;

    public CharacterTests()
    {
        player = new GameObject("Player");
        animator = player.AddComponent<Animator>();
        character = player.AddComponent<CharacterController>();
    }

    [Fact]
    public void BlendFollowsHeldKeys()
    {
        Frames(60, KeyCode.W, KeyCode.LeftShift);
        // The third argument rounds both values to three decimals before they are compared.
        Assert.Equal(0.13f, animator.GetFloat("y"), 3);
        Frames(60, KeyCode.A);
        Assert.Equal(-0.1f, animator.GetFloat("x"), 3);
        Assert.Equal(0.03f, animator.GetFloat("y"), 3);
        Frames(30);
        Assert.Equal(-0.05f, animator.GetFloat("x"), 3);
        // With maxSpeed lowered to 0.05, the same walk-and-run keys that reached 0.13 settle at
        // 0.05.
        character.maxSpeed = 0.05f;
        Frames(60, KeyCode.W, KeyCode.LeftShift);
        Assert.Equal(0.05f, animator.GetFloat("y"), 3);
    }

    [Fact]
    public void WalkAndRunFlagsFollowKeys()
    {
        Frames(1, KeyCode.W, KeyCode.LeftShift);
        Assert.True(character.isMoving && animator.GetBool("Ismoving"));
        Assert.True(character.isRunning && animator.GetBool("Isrunning"));
        Frames(1);
        Assert.False(character.isMoving || animator.GetBool("Ismoving"));
        Assert.False(character.isRunning || animator.GetBool("Isrunning"));
    }

    [Fact]
    public void ScrollChangesSpeed()
    {
        Engine.SetScroll(2);
        Frames(1);
        Assert.Equal(1.2f, character.speed, 4);
        Assert.Equal(1.2f, animator.GetFloat("Speed"), 4);
        Assert.Equal(1.2f, animator.speed, 4);
        // Scroll lasts one frame, because Engine.Step sets it back to 0. A scroll of −20 brings
        // animator.speed down to 0.1.
        Engine.SetScroll(-20);
        Frames(1);
        Assert.Equal(0.1f, animator.speed, 4);
    }

    [Fact]
    public void JumpLeavesGroundUntilItsTimeIsUp()
    {
        Frames(1, KeyCode.Space);
        Assert.False(character.isGrounded);
        Assert.True(animator.GetBool("Jump"));
        Frames(27);
        // After 27 frames with no keys, Space counts as freshly pressed again, yet while airborne
        // it sets no Jump.
        Frames(1, KeyCode.Space);
        Assert.False(animator.GetBool("Jump") || animator.GetBool("IsGrounded") || character.isGrounded);
        Frames(30);
        Assert.True(character.isGrounded && animator.GetBool("IsGrounded"));
    }

    [Fact]
    public void FeetStandOnlyOnWalkableGroundInTheMask()
    {
        GameObject ground = new GameObject("Ground") { tag = "Walkable" };
        ground.AddComponent<BoxCollider>();
        ground.transform.position = new Vector3(0, -0.5f, 0);
        character.layerMask = 1 << ground.layer;
        Frames(1);
        // The ground box spans y −1 to 0, so the feet sit 0.1 above its top face.
        Near(new Vector3(0, 0.1f, 0), animator.goals["LeftFoot"]);
        Near(new Vector3(0, 0.1f, 0), animator.goals["RightFoot"]);
        Assert.Equal(1f, animator.goals["LeftFootWeight"]);
        Assert.Equal(1f, animator.goals["RightFootRotationWeight"]);

        // Engine.Step clears animator.goals before each OnAnimatorIK, so a missing key means no
        // foot goal was set that frame.
        ground.tag = "Untagged";
        Frames(1);
        Assert.False(animator.goals.ContainsKey("LeftFoot"));
        ground.tag = "Walkable";
        // The ground is still on layer 0, outside the Wall layer's mask bit.
        character.layerMask = 1 << LayerMask.NameToLayer("Wall");
        Frames(1);
        Assert.False(animator.goals.ContainsKey("LeftFoot"));
    }

    [Fact]
    public void WallFlagFollowsOverlapWithWalls()
    {
        player.AddComponent<BoxCollider>().isTrigger = true;
        player.AddComponent<WallJumpDetect>().charac = character;
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<BoxCollider>();
        // Default unit boxes 0.5 apart overlap, so the crate does reach WallJumpDetect, yet
        // wallClose stays false for a box off the Wall layer.
        crate.transform.position = new Vector3(0.5f, 0, 0);
        Frames(1);
        Assert.False(character.wallClose);

        crate.transform.position = new Vector3(5, 0, 0);
        GameObject wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Wall") };
        wall.AddComponent<BoxCollider>();
        wall.transform.position = new Vector3(0.5f, 0, 0);
        Frames(1);
        Assert.True(character.wallClose && animator.GetBool("WallClose"));
        // At x = 5 the boxes are apart, so an exit message goes out and the flag drops.
        wall.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        Assert.False(character.wallClose || animator.GetBool("WallClose"));
    }
}
