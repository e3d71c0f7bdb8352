/*
 * Moves a background planet between spawn points and lets animation events swap its sprite for a
 * food sprite. Release runs every 4 to 6 s, first at a random 0.5 to 5 s, and only moves the
 * planet while its sprite is off screen.
 */
using UnityEngine;

public class SceneryCraving : MonoBehaviour
{

    public Animator anim;

    public GameObject[] meshes;
    public GameObject baseMesh;
    int craveHold;

    public GameObject[] accent;

    GameObject activeAccent;

    //food sprite stuff
    public Sprite[] foods;
    public SpriteRenderer foodSprite;
    bool swapped;

    public Sprite[] planets;
    public SpriteRenderer mainSprite;

    // Start is called before the first frame update

    GameObject[] holders;
    void Start()
    {
        holders = GameObject.FindGameObjectsWithTag("BGhold");

        mainSprite.sprite = planets[Random.Range(0, planets.Length)];

        Invoke("Release", Random.Range(0.5f, 5f));
    }

    void Release()
    {
        //first we choose one of the spawn spots
        if (!mainSprite.isVisible)
        {
            GameObject holder = holders[Random.Range(0, holders.Length)];
            // The holder's depth is re-rolled even when the move below does not happen.
            holder.transform.localPosition = new Vector3(holder.transform.localPosition.x, holder.transform.localPosition.y,
            Random.Range(490f, 1412f));

            if (!holder.GetComponent<SpriteRenderer>().isVisible)
            {
                // Parenting and then setting local position zero places the planet exactly on the
                // holder. Unparenting keeps that world position.
                transform.parent = holder.transform;
                transform.localPosition = Vector3.zero;

                transform.parent = null;
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(0f, 360f));
            }
           
        }

        Invoke("Release", Random.Range(4f, 6f));
    }


    public void Crave(int i)
    {

    }

    public void CraveDone()
    {

    }

    public void TurnOffMain()
    {

    }

    public void TurnOffCrave()
    {

    }

    public void FoodInt(int i)
    {
        // Stores the index that SwapFromAnim later uses to pick from foods.
        craveHold = i;
    }

    public void SwapBackFromAnim()
    {
        // Only reverts after a swap, and then picks a new random planet rather than the one shown
        // before.
        if (swapped)
        {
            swapped = false;
            mainSprite.sprite = planets[Random.Range(0, planets.Length)];
        }
        
    }

    public void SwapFromAnim()
    {
        swapped = true;
        mainSprite.sprite = foods[craveHold];

    }
}
