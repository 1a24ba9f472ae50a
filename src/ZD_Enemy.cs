using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Zombie. Walks to the player's vehicle and attacks it in range.
/// </summary>
public class ZD_Enemy : MonoBehaviour {

    public float hp = 10f;
    public float speed = 1f;    // Walking speed, m/s.
    public float attackRange = 2f;
    public float attackInterval = 2f;   // Seconds between throws.
    public ZD_ThrowedObject throwedObject;  // Throwed object prefab, may be null.
    public float standUpTime = 1f;  // Idle time after spawn.
    public float destroyDelay = 2f; // Removed this long after death.

    internal ZD_EnemyData data; // Set by ZD_WaveManager on spawn.

    ZD_ZombieAnimator anim;
    Slider slider;  // HP slider.
    float spawnTime;
    float attackTimer;
    int state;  // 0 none, 1 walking, 2 attacking.
    bool died;

    void Start () {

        gameObject.layer = LayerMask.NameToLayer(ZD_Settings.Instance.enemyLayer);
        anim = GetComponent<ZD_ZombieAnimator>();

        // HP canvas above the head.
        GameObject canvas = ZD_Settings.Instance.hpCanvas;
        if (canvas)
            slider = Instantiate(canvas, transform.position + Vector3.up * 2f, transform.rotation, transform).GetComponentInChildren<Slider>();
        if (slider) {
            slider.maxValue = hp;
            slider.value = hp;
        }

        spawnTime = Time.time;
        if (anim) anim.OnStandingUpAnim();

    }

    void Update () {

        if (died || Time.time < spawnTime + standUpTime)
            return;

        ZD_PlayerManager player = ZD_GamePlayManager.Instance.player;
        if (!player)
            return;

        // Looking at the vehicle on the flat plane.
        Vector3 target = player.transform.position;
        Vector3 flat = new Vector3(target.x, transform.position.y, target.z);
        transform.LookAt(flat);

        if (Vector3.Distance(transform.position, flat) > attackRange) {

            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            attackTimer = 0f;   // First throw at once on reaching range.
            if (state != 1 && anim) anim.WalkingAnim();
            state = 1;

        } else {

            if (state != 2 && anim) anim.AttackAnim();
            state = 2;

            attackTimer -= Time.deltaTime;
            if (attackTimer <= 0f) {
                attackTimer = attackInterval;
                Vector3 throwPosition = transform.position + Vector3.up;
                if (throwedObject)
                    Instantiate(throwedObject, throwPosition, Quaternion.LookRotation(target - throwPosition));
            }

        }

    }

    /// <summary>
    /// Damages the enemy; it dies at 0 hp.
    /// </summary>
    public void Damage(float damage) {

        if (died)
            return;

        hp -= damage;
        if (slider) slider.value = hp;

        // The walking or attacking anim plays again next Update.
        if (anim) anim.OnHitAnim();
        state = 0;

        if (hp <= 0) {
            died = true;
            if (anim) anim.DyingAnim();
            ZD_WaveManager.Instance.EnemyKilled(this);
            Destroy(gameObject, destroyDelay);
        }

    }
}
