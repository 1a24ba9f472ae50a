// Stand-in for the car controller of an outside vehicle asset: it drives the Rigidbody along its
// forward from the "Vertical" axis and turns with "Horizontal"; no wheels, engine or gears.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public GameObject chassis;
    public float maxspeed = 36f;
    public float steerSpeed = 60f;
    Rigidbody rigid;

    void Awake() { rigid = GetComponent<Rigidbody>(); }

    void Update()
    {
        transform.rotation = transform.rotation * Quaternion.Euler(0f, Input.GetAxis("Horizontal") * steerSpeed * Time.deltaTime, 0f);
        rigid.velocity = transform.forward * (Input.GetAxis("Vertical") * maxspeed / 3.6f);
    }
}
