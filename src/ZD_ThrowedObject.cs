using UnityEngine;

public class ZD_ThrowedObject : MonoBehaviour {

    /// <summary>
    /// This script is assigned to throwed objects like spears, axes, fireballs from enemies etc.
    /// </summary>

    public ParticleSystem particle;

    public float speed = 10f;
    public float lifeTime = 3f;
    public float damage = 5;

    void OnEnable () {

        // The object destroys itself after lifeTime seconds even if it never hits anything.
        Destroy(gameObject, lifeTime);

    }
	
	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.forward * speed * Time.deltaTime);

    }

    void OnTriggerEnter(Collider col)
    {

        // Searches parents, so a hit on any child collider of the player vehicle counts; other
        // colliders are ignored and the projectile keeps flying.
        ZD_PlayerManager player = col.gameObject.GetComponentInParent<ZD_PlayerManager>();

        if (!player)
            return;

        player.ChangeHP(-damage);

        if (particle)
        {

            // The particle is detached before the object is destroyed, and emission is stopped, so
            // trail particles already emitted can finish instead of vanishing with the projectile.
            particle.transform.SetParent(null);

            var emission = particle.emission;
            emission.enabled = false;

        }

        Destroy(gameObject);

    }
}
