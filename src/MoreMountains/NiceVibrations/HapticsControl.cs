using UnityEngine;
using MoreMountains.NiceVibrations;

namespace MoreMountains.NiceVibrations
{
    /// <summary>
    /// This class handles calls to haptics, and is meant to be used as an example
    /// </summary>
    public class HapticsControl : MonoBehaviour
    {
        /// <summary>
        /// During Awake we initialize our iOS haptics engine
        /// </summary>
        protected virtual void Awake()
        {
            // Haptics are set up once on Awake and released in OnDisable, so re-enabling the
            // object does not set them up again.
            MMVibrationManager.iOSInitializeHaptics();
        }
        // Use this for initialization
        void Start()
        {

        }

        /// <summary>
        /// On disable we tear it down
        /// </summary>
        protected virtual void OnDisable()
        {
            MMVibrationManager.iOSReleaseHaptics();
        }

        /// <summary>
        /// This method triggers the default haptic feedback
        /// </summary>
        public virtual void TriggerDefault()
        {
            // Uses Unity's own vibration and ignores the haptic setting, unlike the other
            // triggers.
            Handheld.Vibrate();
        }

        /// <summary>
        /// This method triggers the default haptic feedback provided by nice vibrations (it's equal to HeavyImpact)
        /// </summary>
        public virtual void TriggerVibrate()
        {
            // Every trigger below plays only while Core.Instance.haptic is true.
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Vibrate();
            }
        }

        /// <summary>
        /// Plays a Selection haptic
        /// </summary>
        public virtual void TriggerSelection()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.Selection);
            }
        }

        /// <summary>
        /// Plays a Success haptic
        /// </summary>
        public virtual void TriggerSuccess()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.Success);
            }
        }

        /// <summary>
        /// Plays a Warning haptic
        /// </summary>
        public virtual void TriggerWarning()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.Warning);
            }
        }

        /// <summary>
        /// Plays a Failure haptic
        /// </summary>
        public virtual void TriggerFailure()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.Failure);
            }
        }

        /// <summary>
        /// Plays a LightImpact haptic
        /// </summary>
        public virtual void TriggerLightImpact()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.LightImpact);
            }
        }

        /// <summary>
        /// Plays a MediumImpact haptic
        /// </summary>
        public virtual void TriggerMediumImpact()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            }
        }

        /// <summary>
        /// Plays a HeavyImpact haptic
        /// </summary>
        public virtual void TriggerHeavyImpact()
        {
            if (Core.Instance.haptic)
            {
                MMVibrationManager.Haptic(HapticTypes.HeavyImpact);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
