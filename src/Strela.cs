using UnityEngine;
using UnityEngine.UI;

public class Strela : MonoBehaviour
{

    public GameObject PointGen;
    public GameObject[] points;
    public int lastpoints;
    public float interval = 0.5f;
	public int Dlina=20;
	bool flag=true;

    void Awake()
    {
        points = new GameObject[Dlina];

        points[0] = Instantiate(PointGen, transform.position, Quaternion.identity) as GameObject;
        points[0].GetComponent<SpringJoint2D>().distance = interval;
    }

    void FixedUpdate()
    {

        // A new segment is added only once the newest one trails more than interval behind the
        // arrow, so segments end up about interval apart; flag stops spawning after anchoring.
        if (points[lastpoints] && Vector3.Distance(points[lastpoints].transform.position, transform.position) > interval && lastpoints+1<Dlina && flag==true)
        {

            points[lastpoints + 1] = Instantiate(PointGen, transform.position, Quaternion.identity) as GameObject;
            points[lastpoints + 1].GetComponent<SpringJoint2D>().connectedBody = points[lastpoints].GetComponent<Rigidbody2D>();
            points[lastpoints + 1].GetComponent<SpringJoint2D>().distance = interval;
            lastpoints++;

        }
        // The flag check skips this once the arrow has anchored (the collision handler's Destroy
        // of the Rigidbody2D waits for the frame's end).
        if (lastpoints+1>=Dlina && flag)
        {
            GameObject.FindGameObjectWithTag("Music").SendMessage("PlaySound", "Whip");
            Destroy(this.gameObject);
        }


    }
    void OnCollisionEnter2D (Collision2D col)
    {
        if ((col.gameObject.CompareTag("Box") || col.gameObject.CompareTag("Stone")) && lastpoints+1<Dlina)
        {
            Destroy(GetComponent<Rigidbody2D>());
            Destroy(GetComponent<BoxCollider2D>());
            transform.parent = col.transform;
           



            // This writes slot lastpoints + 1, so it needs a free slot; an arrow out of rope, whose
            // Destroy waits for the frame's end, does not anchor.
            points[lastpoints + 1] = Instantiate(PointGen, transform.position, Quaternion.identity) as GameObject;
            points[lastpoints + 1].GetComponent<SpringJoint2D>().connectedBody = points[lastpoints].GetComponent<Rigidbody2D>();
            points[lastpoints + 1].GetComponent<SpringJoint2D>().distance = interval;
            points[lastpoints + 1].transform.parent = col.transform;

            // The last segment is kinematic and parented to the hit object, so it holds the rope's
            // end fixed to it.
            points[lastpoints + 1].GetComponent<Rigidbody2D>().isKinematic = true;
            Destroy(points[lastpoints + 1].GetComponent<BoxCollider2D>());



            flag = false;//останавливаем спавн звеньев(все равно все зацепились)
            lastpoints++;

            // Halving every rest distance pulls the chain tight toward the anchor.
            for (int i = 0; i < lastpoints+1; i++)
            {
                points[i].GetComponent<SpringJoint2D>().distance = interval/2;
            }
        }
    }

    public void OnDestroy()
    {
        // Only the first segment's joint is removed, which frees the chain's start; the other
        // segments stay.
        if (points[0])
        {
            Destroy(points[0].GetComponent<SpringJoint2D>());
        }
    }
}
