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
        Assert.Equal(0.13f, animator.GetFloat("y"), 3);
    }
}
