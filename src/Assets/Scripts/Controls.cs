using UnityEngine.InputSystem;

public class Controls
{
    public PlayerActions Player { get; } = new PlayerActions();

    public void Enable()
    {
        Player.Attack1.Enable();
        Player.Direction.Enable();
    }

    public void Disable()
    {
        Player.Attack1.Disable();
        Player.Direction.Disable();
    }

    public class PlayerActions
    {
        public InputAction Attack1 { get; } = new InputAction("Attack1");
        public InputAction Direction { get; } = new InputAction("Direction");
    }
}
