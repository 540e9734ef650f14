using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cinemachine;
using Mirror;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scene
{
    public static void Load()
    {
        SceneManager.LoadScene("Stage");
        var manager = new GameObject("NetworkManager") { tag = "NetworkManager" };
        manager.AddComponent<CustomNetworkManager>().StartHost();
    }

    public static GameObject Duck(string name, float x, bool hostOwned)
    {
        var duck = new GameObject(name) { layer = 6 };
        duck.transform.localPosition = new Vector3(x, 0, 0);
        var still = new GameObject("StillCollider").transform;
        still.parent = duck.transform;
        still.localPosition = new Vector3(1, 0, 0);
        duck.AddComponent<Collider>();
        duck.AddComponent<Animator>();
        duck.AddComponent<NetworkGamePlayer>();
        Set(duck.AddComponent<PlayerMovement>(), "speed", 2f);
        duck.AddComponent<PlayerAnimationHandler>();
        Set(duck.AddComponent<DuckCombat>(), "StillCollider", still);
        Set(duck.AddComponent<DamageHandler>(), "currentHealth", 100f);
        var ui = duck.AddComponent<PlayerUI>();
        ui.healthText = new Text();
        ui.pointsText = new Text();
        NetworkServer.Spawn(duck, hostOwned);
        return duck;
    }

    public static CameraFocus Focus()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<CinemachineTargetGroup>();
        var focus = camera.AddComponent<CameraFocus>();
        focus.focusGroup = new List<GameObject>();
        Set(focus, "extraFocus", new GameObject("Stage"));
        return focus;
    }

    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

public static class Program
{
    public static void Main()
    {
        Scene.Load();
        var duck = Scene.Duck("Duck 1", 0, true);
        var rival = Scene.Duck("Duck 2", 1.5f, false);
        var focus = Scene.Focus();
        GameObject.Frame(0.5f);
        Console.WriteLine("Camera follows: " + string.Join(", ", focus.GetComponent<CinemachineTargetGroup>().members.Select(t => t.name)));

        InputAction.Send("Attack1", true);
        InputAction.Send("Attack1", true);
        Console.WriteLine($"Two presses: Duck 2 health {rival.GetComponent<PlayerUI>().healthText.text}, Duck 1 points {duck.GetComponent<PlayerUI>().pointsText.text}");

        InputAction.Send("Direction", new Vector2(1, 0));
        Step(duck, "Direction held");
        duck.GetComponent<IDamageable>().StatusEffect(StatusEffect.Stun, 1);
        Step(duck, "stunned");
        Step(duck, "stunned");
        Step(duck, "after the stun");
    }

    private static void Step(GameObject duck, string state)
    {
        GameObject.Frame(0.5f);
        Console.WriteLine($"Duck 1 at x = {duck.transform.position.x} ({state})");
    }
}
