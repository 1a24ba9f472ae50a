using UnityEngine;

/// <summary>
/// Player manager.
/// </summary>
[RequireComponent(typeof(ZD_Weapons), typeof(RCC_CarControllerV3), typeof(Rigidbody))]
public class ZD_PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Car controller.
    /// </summary>
    internal RCC_CarControllerV3 carController;

    /// <summary>
    /// Rigidbody.
    /// </summary>
    internal Rigidbody rigid;

    /// <summary>
    /// Health.
    /// </summary>
    public float hp = 50f;

    /// <summary>
    /// Armor.
    /// </summary>
    public float armor = 50f;

    /// <summary>
    /// Damage amount.
    /// </summary>
    public float damage = 50f;

    /// <summary>
    /// Layers will be taken damage.
    /// </summary>
    public LayerMask takeDamageFromLayer = 1;

    /// <summary>
    /// Score.
    /// </summary>
    public float currentScore;

    /// <summary>
    /// Speed.
    /// </summary>
    internal float speed;

    /// <summary>
    /// Death.
    /// </summary>
    bool died = false;

    /// <summary>
    /// Setting the components, and the tag.
    /// </summary>
    void Awake()
    {
        carController = GetComponent<RCC_CarControllerV3>();
        rigid = GetComponent<Rigidbody>();
        gameObject.tag = ZD_Settings.Instance.playerTag;
    }

    /// <summary>
    /// Setting the collider layers.
    /// </summary>
    void OnEnable()
    {
        foreach (var col in GetComponentsInChildren<WheelCollider>())
        {
            col.gameObject.layer = LayerMask.NameToLayer(ZD_Settings.Instance.wheelColliderLayer);
        }
    }

    /// <summary>
    /// Speed.
    /// </summary>
    void Update()
    {
        // Converts m/s to km/h; for example, 10 m/s gives 36.
        speed = rigid.velocity.magnitude * 3.6f;
    }

    /// <summary>
    /// Changes the HP amount.
    /// </summary>
	public void ChangeHP(float amount)
    {
        // Once dead, further changes are ignored, so Die runs only once.
        if (died)
            return;

        hp += amount;
        // HP is capped at 0–100, so healing above 100 is lost. Reaching 0 triggers Die.
        hp = Mathf.Clamp(hp, 0f, 100f);

        if (hp <= 0)
            Die();
    }

    /// <summary>
    /// Changes the Score amount.
    /// </summary>
	public void ChangeScore(int amount)
    {
        if (died)
            return;

        currentScore += amount;

        // The popup gets the raw amount, before the clamp below.
        Instantiate(ZD_Settings.Instance.pointsCanvas, transform.position, Quaternion.identity).SendMessage("Display", amount);
        // Score never goes below zero. For example, 3 plus -10 gives 0.
        currentScore = Mathf.Clamp(currentScore, 0f, Mathf.Infinity);
    }

    /// <summary>
    /// Changes the Armor amount.
    /// </summary>
	public void ChangeArmor(float amount)
    {
        if (died)
            return;

        armor += amount;
        // Armor has no upper limit, unlike HP.
        armor = Mathf.Clamp(armor, 0f, Mathf.Infinity);
    }

    /// <summary>
    /// Player died.
    /// </summary>
    void Die()
    {
        // Set before FinishGame, so any ChangeHP, ChangeScore or ChangeArmor call made during it
        // returns early.
        died = true;
        ZD_GamePlayManager.Instance.FinishGame(false);
        Instantiate(ZD_Settings.Instance.explosion, transform.position, transform.rotation, transform);
    }

    /// <summary>
    /// If player collides into objects, damage will be taken based on the collision angle.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Bit test of the other object's layer against the mask. Layers outside the mask never
        // cause damage.
        if ((1 << collision.gameObject.layer & takeDamageFromLayer) != 0)
        {
            Vector3 impactVelocity = collision.relativeVelocity;
            // Scales the impact down as the contact normal lines up with the vehicle's up axis. A
            // normal parallel to up gives zero, so landing on flat ground does no damage.
            impactVelocity *= 1f - Mathf.Abs(Vector3.Dot(transform.up, collision.contacts[0].normal));
            float collisionStr = Mathf.Abs(Vector3.Dot(collision.contacts[0].normal, impactVelocity.normalized));

            // Threshold of 5. For example, magnitude 12 with strength 0.5 gives 6, which passes
            // and deals 12 / 2 = 6.
            if (impactVelocity.magnitude * collisionStr >= 5f)
            {
                // While armor is above zero, it takes the whole hit. Any excess is not carried
                // over into HP.
                if (armor > 0f)
                {
                    ChangeArmor(-impactVelocity.magnitude / 2f);
                }
                else
                {
                    ChangeHP(-impactVelocity.magnitude / 2f);
                }
            }
        }
    }
}
