using UnityEngine;
using UnityEngine.UI;

public class Sphere : MonoBehaviour
{
    private int points = 3; // Anzahl der Leben/Punkte, mit denen wir stürzen dürfen.
    public GameObject mainCamera; // Kamera wird verschoben, damit alles nach Unten sichtbar ist.
    public GameObject win;
    // Text auf dem Bildschirm, ob wir gewonnen oder verloren haben.
    public Text resultInfo;
    // Button für neues Spiel und Abbrechen.
    public Button newGameButton, cancelButton; 
    public Plate plate;
    public Text pointInfo;
    public AudioSource winSound;
    public AudioSource gameOverSound;
    public AudioSource collectSound;
    public AudioSource damageSound;

    void Start()
    {
        
    }

    void Update()
    {
        // Die Kugel ist auf der Arbeitsplatte, deswegen 0.5 und nicht 0.
        if (transform.position.y > 0.5) transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);

        // Die Kamera soll Vorwärts folgen, egal wo die Kugel steht.
        mainCamera.transform.position = new Vector3(0, 4f, transform.position.z - 10);

        // Checked every frame, but deactivating the ball stops Update, so the loss sound and UI
        // change run once per game.
        if (points <= 0)
        {
            gameOverSound.Play();
            resultInfo.color = Color.red;
            resultInfo.text = "Verloren!";
            newGameButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);
            pointInfo.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        // Reaching 10 ends the game the same way; the ball stays inactive until a new game is
        // started.
        if (points == 10)
        {
            winSound.Play();
            resultInfo.color = Color.green;
            resultInfo.text = "Gewonnen!";
            newGameButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);
            pointInfo.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        pointInfo.text = "Punkte: " + points;

        // Falls die Kugel runterfällt, setze sie an den Startpunkt zurück.
        if (transform.position.y < -0.7f)
        {
            // Dropping from 3 above the centre puts the ball back onto the board; the y clamp
            // above only limits height while it is above 0.5.
            transform.position = new Vector3(0, 3f, 0);
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        // Die Drehungen der Arbeitsplatte ist nur dann möglich, wenn sich die Kugel
        // auf ihr befindet. Falls die Kugel halb drin und halb draußen ist,
        // wegen der Kollisionsungenauigkeit (Festkörper im Raum), drücke die Kugel im y-Achse ein wenig,
        // damit die Kugel nicht die Arbeitsplatte durchquert.
        if (collision.transform.tag == "Plate") transform.position = new Vector3(transform.position.x, transform.position.y + 0.01f, transform.position.z);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "Wall")
        {
            damageSound.Play();
            // Each new wall contact costs one point; staying in contact costs nothing further.
            points--;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Win")
        {
            collectSound.Play();
            points++;
            // The target moves to a random spot within 0.3 of its parent's centre in x and z,
            // keeping its height.
            win.transform.localPosition = new Vector3(Random.Range(-0.3f, 0.3f), 1.55f, Random.Range(-0.3f, 0.3f));
        }
    }

    /// <summary>
    /// Restores board, ball, target and points to their starting values before the ball is
    /// reactivated.
    /// </summary>
    public void OnNewGameButtonClick()
    {
        plate.transform.eulerAngles = new Vector3(0, 0, 0);
        resultInfo.text = "";
        transform.position = new Vector3(0, 3f, 0);
        win.transform.localPosition = new Vector3(0.2f, 1.55f, -0.2f);
        points = 3;
        pointInfo.gameObject.SetActive(true);
        // The ball is reactivated before its velocity is reset, so it starts at rest.
        gameObject.SetActive(true);

        // Die Kugel soll im Moment des Starten des neuen Spiels still stehen.
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

        cancelButton.gameObject.SetActive(false);
        newGameButton.gameObject.SetActive(false);
    }

    public void OnCancelButtonClick()
    {
        Application.Quit();
    }
}
