using UnityEngine;

public class LOOKAT : MonoBehaviour
{
    public Transform target;
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target);
    }

    void STOPLOOKAT()
    {
        GetComponent<LOOKAT>().enabled = false;
    }
}
