using System.Linq;
using Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class GameTests
{
    private readonly GameObject duck, rival;

    public GameTests()
    {
        Scene.Load();
        duck = Scene.Duck("Duck 1", 0, true);
        rival = Scene.Duck("Duck 2", 1.5f, false);
    }

    private static string Health(GameObject player) => player.GetComponent<PlayerUI>().healthText.text;

    [Fact]
    public void CameraFramesStageAndPlayersUntilRemoved()
    {
        var focus = Scene.Focus();
        GameObject.Frame(0.5f);
        var members = focus.GetComponent<CinemachineTargetGroup>().members;
        Assert.Equal(new[] { "Stage", "Duck 1", "Duck 2" }, members.Select(t => t.name));
        focus.RemoveFromFocus(rival);
        Assert.Equal(new[] { "Stage", "Duck 1" }, members.Select(t => t.name));
    }

    [Fact]
    public void StillAttackHitsRivalOnlyOncePerCooldown()
    {
        InputAction.Send("Attack1", true);
        InputAction.Send("Attack1", true);
        Assert.Equal("90", Health(rival));
        Assert.Equal("10", duck.GetComponent<PlayerUI>().pointsText.text);
        Assert.Null(Health(duck));
        GameObject.Frame(1);
        InputAction.Send("Attack1", true);
        Assert.Equal("80", Health(rival));
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        rival.GetComponent<Combat>().RpcAttackStill();
        Assert.Contains("Duck 2 plays AttackStill", log.ToString());
    }

    [Fact]
    public void DirectionPicksAttackAndReleasedAttacksStill()
    {
        foreach (var dir in new[] { new Vector2(0, 1), new Vector2(0, -1), new Vector2(1, 0) })
        {
            InputAction.Send("Direction", dir);
            InputAction.Send("Attack1", true);
        }
        Assert.Null(Health(rival));
        InputAction.Send("Direction", null);
        InputAction.Send("Attack1", true);
        Assert.Equal("90", Health(rival));
    }

    [Fact]
    public void StunStopsOwnersMovementForItsDuration()
    {
        InputAction.Send("Direction", new Vector2(1, 0));
        duck.GetComponent<IDamageable>().StatusEffect(StatusEffect.Stun, 1);
        var xs = Enumerable.Range(0, 3).Select(_ => { GameObject.Frame(0.5f); return duck.transform.position.x; });
        Assert.Equal(new[] { 0f, 0f, 1f }, xs);
    }

    [Fact]
    public void DamageToOwnerShowsOnItsUI()
    {
        duck.GetComponent<IDamageable>().TakeDamage(25);
        Assert.Equal("75", Health(duck));
    }
}
