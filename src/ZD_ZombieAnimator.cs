using UnityEngine;

/// <summary>
/// Includes Animation names of the zombies.
/// </summary>
public class ZD_ZombieAnimator : MonoBehaviour {

    // Animation names. It has to be changed in respect to animation name of the animator controller of the zombie object.
    public string moving = "Walking";
    public string attacking = "Attacking";
    public string dying = "Dying";
    public string hit = "Hit";
    public string standingUp = "Standing Up";

    public Animator[] animator; // Getting animators.

    void Start () {

        // Falls back to all child animators when none are assigned in the inspector.
        if (animator.Length < 1)
            animator = GetComponentsInChildren<Animator>();

    }

    public void WalkingAnim()
    {
        // Play needs a state with exactly this name in each animator; otherwise Unity logs a
        // warning and the state does not change.
        foreach (Animator animatorComponent in animator)
            animatorComponent.Play(moving);

    }

    public void AttackAnim()
    {
        foreach (Animator animatorComponent in animator)
            animatorComponent.Play(attacking);

    }

    public void DyingAnim()
    {
        foreach (Animator animatorComponent in animator)
            animatorComponent.Play(dying);

    }

    public void OnHitAnim()
    {
        foreach (Animator animatorComponent in animator)
            animatorComponent.Play(hit);

    }

    public void OnStandingUpAnim()
    {
        foreach (Animator animatorComponent in animator)
            animatorComponent.Play(standingUp);

    }

}
