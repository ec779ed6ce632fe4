using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// Sleep falls while the light is on and rises while it is off. The bedroom shows it on a
    /// second slider.
    /// </summary>
    public class SleepNeed : Need
    {
        public Slider sliderbedroomsleep;

        private bool _rising;

        protected override float Step()
        {
            return _rising ? 1 : -1;
        }

        public override void SetValue(float newValue)
        {
            base.SetValue(newValue);
            sliderbedroomsleep.value = value;
        }

        public void IncSleepValue()
        {
            _rising = true;
        }

        public void DecSleepValue()
        {
            _rising = false;
        }

        /// <summary>
        /// Rising while asleep, falling while awake.
        /// </summary>
        public void IncDecSleepValue()
        {
            if (Managers.Player.isAwake)
            {
                DecSleepValue();
            }
            else
            {
                IncSleepValue();
            }
        }
    }
