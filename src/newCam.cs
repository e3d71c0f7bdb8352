/*
 * Follow camera that eases toward a target's x and y plus a vertical offset, and smoothly drives
 * the field of view toward zoomTarget in FixedUpdate. The public zoom methods only set zoomTarget,
 * the smoothing time and the follow speed. They schedule follow-ups with Invoke, chiefly Unzoom,
 * which restores the starting field of view. Holding A freezes both follow and zoom.
 */
using UnityEngine;

public class newCam : MonoBehaviour
{
    public float followSpeed;
    private float currFollowSpeed;
    public float dampTime = 0.15f;
    public Transform target;
    private Vector3 velocity = Vector3.zero;
    private float zoomOut;
    public float zoomTarget;
    public float zoomIn = 11.2f;

    public Camera cam;

    public camShake shaker;
    public float targetOffset;
    public float secondOffset;
    private bool intro = true;

    private float lerpSpeed = 5f;

    public UnityStandardAssets.ImageEffects.Twirl twirl;
    public UnityStandardAssets.ImageEffects.ColorCorrectionCurves curves;
    public Animator extraAnims;

    public float heroZoomIn;
    public float heroZoomOut;
    private float dampvel;

    public float followSpeedTight;
    public float followSpeedLoose;

    // Use this for initialization
    void Start()
    {
        // The starting field of view becomes zoomOut, the resting value that Unzoom returns to.
        currFollowSpeed = followSpeedTight;
        zoomTarget = cam.fieldOfView;
        zoomOut = cam.fieldOfView;
    }

    public void CamOn(GameObject g)
    {
        target = g.transform;
    }

    bool demoMode = false;
    public float demoMod = 1;

    // Update is called once per frame
    void Update()
    {
        // demoMode lasts only while A is held; FixedUpdate skips following and zooming during it.
        if (Input.GetKeyDown(KeyCode.A))
        {
            demoMode = true;
        }
        if(Input.GetKeyUp(KeyCode.A))
        {
            demoMode = false;
        }
    }

    public void PoopImpact()
    {
        // Cancelling a pending Unzoom keeps this zoom-in until another call changes zoomTarget.
        CancelInvoke("Unzoom");
        followSpeed = 0f;
        zoomTarget = zoomIn;
    }

    public void EatZoomOut()
    {
        zoomTarget = 35f;
    }

    public void FullZoomOut()
    {

        // After 0.3 s the target becomes 48 unless zoomTarget equals zoomIn at that moment, so an
        // impact zoom-in is not undone.
        StartCoroutine(FunctionHelper.WaitAndDo(0.3f, () =>
        {
            if (zoomTarget != zoomIn)
            {
                zoomTarget = 48f;
            }
        }));
    }

    public void ZoomOutPreLaunch()
    {
    }

    public void StartZoom()
    {
        // The intro runs on a timeline: a shake at 0.9 s, a close-in to 8.2 at 0.95 s, then Unzoom
        // at 1.5 s, which ends the intro.
        followSpeed = 100;
        lerpSpeed = 0.8f;
        targetOffset = 5;
        Invoke("TruckIn", 0.95f);
        Invoke("TravelShake", 0.9f);
        Invoke("Unzoom", 1.5f);
    }

    void TravelShake()
    {
        shaker.ShakeCamera(0.3f, 0.1f);
    }

    void TruckIn()
    {
        zoomTarget = 8.2f;
    }

    public void ZoomInSweet(int dur)
    {
        // CancelInvoke with no name drops every pending Invoke on this component, including
        // Unzoom; with the default zoomIn of 11.2, the target here is 16.2.
        CancelInvoke();
        followSpeed = 18f;
        zoomTarget = zoomIn + 5;
        Invoke("SweetOff", dur);
    }

    public void ZoomInEgg()
    {
        CancelInvoke();
        followSpeed = 18f;
        zoomTarget = zoomIn - 14;
    }

    void SweetOff()
    {
        if(curves.enabled)
            curves.enabled = false;
    }

    public void ZoomIn(float dur)
    {
        CancelInvoke("Unzoom");
        followSpeed = 18f;
        zoomTarget = zoomIn;
        Invoke("Unzoom", dur);
    }

    public void BonusZoomIn(float dur)
    {
        CancelInvoke("Unzoom");
        followSpeed = 18f;
        zoomTarget = zoomIn;
        Invoke("TravelShake", 0f);
        Invoke("Unzoom", dur);
    }

    public void ZoomOut(int dur)
    {
        CancelInvoke("Unzoom");
        followSpeed = 18f;
        zoomTarget = 26f;
        Invoke("Unzoom", dur);
    }

    public void FireZoomOut(int dur)
    {
    }

    public void ZoomInDeath()
    {
        followSpeed = 18f;
        zoomTarget = zoomIn;
    }

    public void Unzoom()
    {
        intro = false;
        followSpeed = 8f;
        lerpSpeed = 2;
        zoomTarget = zoomOut;
    }

    public void AsteroidImpact()
    {
        zoomTarget = 10f;
        Invoke("Unzoom", 0.5f);
    }

    public void HeroZoomFlying()
    {
        CancelInvoke();
        currFollowSpeed = followSpeedTight;
        // The camera narrows quickly for 0.2 s, then HeroZoomSlowOut eases to the midpoint; with
        // heroZoomIn 40 and heroZoomOut 60, the targets are 35 and then 50.
        zoomTarget = heroZoomIn-5;
        lerpSpeed = 0.25f;
        Invoke("HeroZoomSlowOut", 0.2f);
    }

    public void HeroZoomFire()
    {
        CancelInvoke();
        currFollowSpeed = followSpeedLoose;
        zoomTarget = heroZoomIn - 18;
        lerpSpeed = 0.15f;
    }

    public void Warpage()
    {
        extraAnims.Play("Warp");
    }

    public void HeroZoomSlowOut()
    {
        lerpSpeed = 2.5f;
        zoomTarget = (heroZoomIn + heroZoomOut) / 2;
    }

    public void HeroZoomEating()
    {
        currFollowSpeed = followSpeedLoose;
        CancelInvoke();
        zoomTarget = (heroZoomIn + heroZoomOut) / 2;
        lerpSpeed = 0.25f;
    }

    public void HeroZoomBeginning()
    {
        currFollowSpeed = followSpeedLoose;
        CancelInvoke();
        zoomTarget = (heroZoomIn + heroZoomOut ) / 2;
        lerpSpeed = 1.25f;
    }

    public void ZoomOutDelayed()
    {
        Invoke("HeroZoomOutToLook", 0.2f);
    }

    public void HeroZoomOutToLook()
    {
        currFollowSpeed = followSpeedLoose;
        CancelInvoke();
        lerpSpeed = 0.15f;
        zoomTarget = heroZoomOut;
    }

    void FixedUpdate()
    {
        if (target != null && !demoMode)
        {
            // Z is kept from the camera itself, and the factor deltaTime times currFollowSpeed
            // closes that fraction of the remaining gap each step; for example, 0.02 times 10
            // closes 20%.
            transform.position = Vector3.Lerp(transform.position, new Vector3(target.transform.position.x, target.transform.position.y + targetOffset, transform.position.z), Time.deltaTime * currFollowSpeed);
        }
        if(!intro)
        {
            // Once Unzoom clears intro, the offset drifts toward secondOffset.
            targetOffset = Mathf.Lerp(targetOffset, secondOffset, Time.deltaTime);
        }
        if (cam.fieldOfView != zoomTarget && !demoMode)
        {
            // lerpSpeed is the SmoothDamp smoothing time, so smaller values zoom faster; the
            // result is multiplied by demoMod, which leaves it unchanged at 1.
            cam.fieldOfView = Mathf.SmoothDamp(cam.fieldOfView, zoomTarget, ref dampvel, lerpSpeed, 1000, Time.deltaTime) * demoMod;
        }
    }
}
