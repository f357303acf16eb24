/*
 * Attaches a click listener when the view wakes, using the object's Button if it has one and
 * otherwise its EventTrigger, and sends either kind of click to one shared handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;

namespace TabTale
{
    public class ButtonClickSound : View
    {
        public ButtonClickSound()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            var button = GetComponent<Button>();
            // Button wins: an EventTrigger on the same object is ignored, and with neither
            // component nothing is registered.
            if (button)
            {
                button.onClick.AddListener(OnClickButton);
            }
            else
            {
                var eventTrigger = GetComponent<EventTrigger>();
                if (eventTrigger)
                    eventTrigger.AddTriggertListener(EventTriggerType.PointerClick, OnClickTrigger);
            }
        }

        private void OnClickButton()
        {
            DoOnClick();
        }

        /// <summary>
        /// The event data is dropped, so trigger clicks behave the same as button clicks.
        /// </summary>
        private void OnClickTrigger(BaseEventData eventData)
        {
            DoOnClick();
        }

        private void DoOnClick()
        {
        }
    }

}
