using Mirror;
using UnityEngine;

public class PlayerMovement : NetworkBehaviour
{
    [SerializeField] private float speed;

    private Vector2 direction;
    private bool canMove = true;

    private readonly Controls controls = new Controls();

    public override void OnStartAuthority()
    {
        controls.Player.Direction.performed += ctx => direction = ctx.ReadValue<Vector2>();
        controls.Player.Direction.canceled += ctx => direction = Vector2.zero;
    }

    void Update()
    {
        if (!hasAuthority || !canMove) { return; }

        transform.position += new Vector3(direction.x * speed * Time.deltaTime, 0f, 0f);
    }

    public void CanMove(bool value)
    {
        canMove = value;
    }

    [ClientCallback]
    private void OnEnable()
    { if (!NetworkClient.active) return; controls.Enable(); }
    [ClientCallback]
    private void OnDisable()
    { if (!NetworkClient.active) return; controls.Disable(); }
}
