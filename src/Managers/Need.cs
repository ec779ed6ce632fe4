using System.Collections;
using UnityEngine;
using UnityEngine.UI;

    /// <summary>
    /// One need of the pet (0 to 100) with its slider and percentage text. While the pet is awake
    /// it falls one point every DecSpeed seconds; asleep it holds (sleep itself rises then).
    /// </summary>
    public abstract class Need : MonoBehaviour
    {
        public float value;
        public Slider slid;
        public Text procenat;
        public float DecSpeed;

        private bool _decValueRunning;

        public void Update()
        {
            if (!_decValueRunning)
            {
                StartCoroutine(DecValue());
            }
        }

        IEnumerator DecValue()
        {
            _decValueRunning = true;
            yield return new WaitForSeconds(DecSpeed);
            SetValue(value + Step());
            _decValueRunning = false;
        }

        // Hiding the object stops DecValue before it ends; Update starts it again once shown.
        public void OnDisable()
        {
            _decValueRunning = false;
        }

        /// <summary>
        /// The change of one DecSpeed period.
        /// </summary>
        protected virtual float Step()
        {
            return Managers.Player.isAwake ? -1 : 0;
        }

        /// <summary>
        /// Every change goes through here: the value stays within 0 to 100 and the slider and text
        /// follow it.
        /// </summary>
        public virtual void SetValue(float newValue)
        {
            value = Mathf.Clamp(newValue, 0, 100);
            slid.value = value;
            SetPercentageText();
        }

        public void SetPercentageText()
        {
            procenat.text = (int)value + "%";
        }
    }
