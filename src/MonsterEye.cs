/*
 * Makes two eyes track the object named "Hero" and blink at random intervals. Start finds Hero and
 * starts the blink loop, and the reference is looked up again after each scene load. Update turns
 * both eyes every frame. Blink and BlinkOn reschedule each other through Invoke, so one
 * hide-and-show cycle is always pending.
 */
using UnityEngine;

public class MonsterEye : MonoBehaviour
{
    public GameObject eye1;
    public GameObject eye1Base;
    public GameObject eye2;
    public GameObject eye2Base;

    public GameObject pup1;
    public GameObject pup2;

    GameObject drift;

    public GameObject[] groups;

    public GameObject parentObj;
    GameObject hiddenGroup;


    // Start is called before the first frame update
    void Start()
    {
        // The hero is found by name, so the target must be called exactly "Hero". OnSceneLoaded
        // repeats the lookup because the old reference no longer points at anything after a
        // reload.
        drift = GameObject.Find("Hero");
        Invoke("Blink", Random.Range(0.5f, 3f));

        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnSceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {

        drift = GameObject.Find("Hero");

    }

    void OnDestroy()
    {
        // Unsubscribes from the static sceneLoaded event so it does not keep calling a destroyed
        // component.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    // Update is called once per frame
    void Update()
    {
        // The look direction runs from the hero to the eye. Slerp with t = 28 × deltaTime covers
        // about 47% of the remaining angle per frame at 60 fps, and snaps fully once a frame takes
        // 1/28 s or longer, because Slerp clamps t to 1.
        Quaternion rotation = Quaternion.LookRotation(eye1.transform.position - drift.transform.position);
        eye1.transform.rotation = Quaternion.Slerp(eye1.transform.rotation, rotation, 28 * Time.deltaTime);
        Quaternion rotation2 = Quaternion.LookRotation(eye2.transform.position - drift.transform.position);
        eye2.transform.rotation = Quaternion.Slerp(eye2.transform.rotation, rotation2, 28 * Time.deltaTime);

        // Each pupil copies the rotation of its eye base, not of the turning eye.
        pup1.transform.rotation = eye1Base.transform.rotation;
        pup2.transform.rotation = eye2Base.transform.rotation;
    }

    void Blink()
    {
        // Random.Range with ints excludes the upper bound, so any index from 0 to groups.Length −
        // 1 can be picked.
        hiddenGroup = groups[Random.Range(0, groups.Length)];
        hiddenGroup.SetActive(false);
        Invoke("BlinkOn", Random.Range(0.05f, 0.25f));
    }
    void BlinkOn()
    {
        // Re-enables the same group that Blink hid, since hiddenGroup is kept between the two
        // calls.
        hiddenGroup.SetActive(true);
        Invoke("Blink", Random.Range(0.5f, 3f));
    }






}
