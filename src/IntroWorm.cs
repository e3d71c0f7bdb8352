/*
 * A title-screen worm moves forward along its own right axis every frame while turning smoothly
 * toward a target. TargetChange reschedules itself, so the target is re-picked from targets every
 * 2–6 seconds. SkinUpdate applies the current skin's head material and antenna sprite.
 */
using UnityEngine;

public class IntroWorm : MonoBehaviour
{
	//The first title screen worms found in the level design.
	public float moveSpeed;
	public GameObject target;
	public GameObject[] targets;
	public SkinnedMeshRenderer[] headSprite;
	public SpriteRenderer[] antennas;
    // Start is called before the first frame update
    void Start()
    {
		Invoke("TargetChange", Random.Range(2f, 6f));
		SkinUpdate();
    }

	public void SkinUpdate()
	{
		SkinChanger skins = GameObject.Find("SkinChanger").GetComponent<SkinChanger>();
		foreach (SkinnedMeshRenderer head in headSprite)
		{
			head.material = skins.skinEntries[skins.skinID].wormHead;
		}

		foreach (SpriteRenderer antenna in antennas)
		{
			antenna.sprite = skins.skinEntries[skins.skinID].wormAntenna;
		}
	}
    // Update is called once per frame
    void Update()
    {
		transform.Translate(gameObject.transform.right * moveSpeed * Time.deltaTime, Space.World);
		Vector2 direction = target.transform.position - transform.position;
		// This gives the heading to the target in degrees; for example, a target straight above
		// gives 90.
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		Quaternion rot = Quaternion.Euler(0, 0, angle);
		// The blend factor is deltaTime × 1.25, about 0.02 per frame at 60 fps, so the worm turns
		// gradually and arcs toward each new target.
		transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * 1.25f);
	}
	void TargetChange()
	{
		target = targets[Random.Range(0, targets.Length)];
		Invoke("TargetChange", Random.Range(2f, 6f));
	}
}
