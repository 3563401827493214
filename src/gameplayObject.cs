/*
 * Randomly turns a gameplay object into a collectible trophy when it wakes, then on Start swaps in
 * the trophy prefab's mesh and material, enlarges it and sets its height. A collision with the
 * Player-tagged object hides a trophy, spawns a two-second effect and awards one coin.
 */
using UnityEngine;

public class gameplayObject : MonoBehaviour
{
    // Start is called before the first frame update
    public bool AllowTrophy = true;
    private bool IsTrophy, IsCollided;
    void Awake()
    {
        // Range(0,100) gives 0 to 99; with 10 percent, values 90 to 99 pass.
        if ((Random.Range(0, 100) >= (100- GameManager.TrophyProbabilityPercent))&&AllowTrophy){
            IsTrophy = true;
        }
    }
    void Start()
    {
        // Only objects with a SphereCollider take the trophy look; a trophy without one is placed
        // like an ordinary object but still pays out.
        if (IsTrophy&&(GetComponent<SphereCollider>())){
            GetComponent<MeshRenderer>().sharedMaterial = GameManager.instance.TrophyPrefab.GetComponent<MeshRenderer>().sharedMaterial;
            GetComponent<MeshFilter>().sharedMesh = GameManager.instance.TrophyPrefab.GetComponent<MeshFilter>().sharedMesh;
            transform.localScale += new Vector3(1.5f, 1.5f, 1.5f);
            transform.position = new Vector3(transform.position.x, -0.45f, transform.position.z);
            GetComponent<SphereCollider>().radius = 0.2f;
            GetComponent<SphereCollider>().center = new Vector3(0f, 0.18f, 0f);
        }
        else{
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
        }
    }

    // Update is called once per frame
    void Update()
    { 
    }
    private void OnCollisionEnter(Collision collision)
    {
        // IsCollided prevents a second payout, since the collider stays active after the renderer
        // is hidden.
        if ((collision.gameObject.tag == "Player")&&(IsTrophy)&&(IsCollided==false))
        {
            SoundManager.instance.PlayCollectMedalSfx();
            GetComponent<MeshRenderer>().enabled = false;
            Destroy(Instantiate(GameManager.instance.TrophyDisappering, transform.position, Quaternion.identity), 2);
            GameManager.Coins += 1;
            GameManager.instance.AddOneToAchievementCounter("TrophiesCollectedCounter");
            GameManager.CoinsThisLevel += 1;
            IsCollided = true;
        }
    }
}
