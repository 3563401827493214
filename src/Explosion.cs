using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float radius = 5f;
    public float power = 10f;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = GameManager.instance.CurrentBall.transform.position;
        Debug.Log("explosion is coming");
        Invoke(nameof(SelfDestroy), 1);
    }

    // Update is called once per frame
    void Update()
    {
        // The collider grows 0.1 units per frame, so the growth rate depends on frame rate.
        GetComponent<SphereCollider>().radius += 0.1f;

    }

    public void SelfDestroy()
    {
        // Destroys the whole explosion, its growing collider with it.
        Destroy(gameObject);
    }
}
