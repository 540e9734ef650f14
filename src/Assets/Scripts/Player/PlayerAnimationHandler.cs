using UnityEngine;

public class PlayerAnimationHandler : MonoBehaviour
{
    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void AttackStill()
    {
        animator.SetTrigger("AttackStill");
    }

    public void TakeDamage()
    {
        animator.SetTrigger("TakeDamage");
    }
}
