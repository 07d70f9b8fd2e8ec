using UnityEngine;

public class Plate : MonoBehaviour
{
    float speedFactor = 10.0f;
    float maxAngle = 7.5f;

    void Start()
    {

    }

    void Update()
    {
        // Lesen der Eingabe (WASD, Pfeiltasten).
        float moveHorizontal = Input.GetAxis("Horizontal"); 
        float moveVertical = Input.GetAxis("Vertical");

        // Die berechneten Winkel hängen vom Eingabewert,
        // der Anwendungsgeschwindigkeit und dem Zeitintervall ab.
        float turnZ = transform.eulerAngles.z - moveHorizontal * speedFactor * Time.deltaTime;
        float turnX = transform.eulerAngles.x + moveVertical * speedFactor * Time.deltaTime;

        // Der Winkel soll nicht größer als maxAngle sein.
        if (turnZ >= 0 && turnZ < 180 && turnZ >= maxAngle) turnZ = maxAngle;
        // With maxAngle 7.5, a tilt read as 350 is raised to 352.5, i.e. -7.5 degrees.
        if (turnZ >= 180 && turnZ <= 360 && turnZ < 360 - maxAngle) turnZ = 360 - maxAngle;
        if (turnX >= 0 && turnX < 180 && turnX >= maxAngle) turnX = maxAngle;
        if (turnX >= 180 && turnX <= 360 && turnX < 360 - maxAngle) turnX = 360 - maxAngle;

        // Drehung der Arbeitsplatte muss nur um die z- und die x-Achse ausgeführt werden.
        transform.eulerAngles = new Vector3(turnX, 0, turnZ);
    }
}
