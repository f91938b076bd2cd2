using UnityEngine;

public class RandomHelp : MonoBehaviour
{

    public GameObject[] helps;
    public int numberOfHelps;

    // Start is called before the first frame update
    void Start()
    {
        int help = Random.Range(0, numberOfHelps);
        helps[help].SetActive(true);

    }

}
