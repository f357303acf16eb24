/*
 * Popup view that, when started, routes clicks from all its child CCButtons to one handler, which
 * closes the popup only for the GoStore button.
 */
using System;
using UnityEngine;

namespace TabTale.Zenmenia
{
    public class CCTestPopup : CCPopupView
    {
        public CCTestPopup() : base()
        {

        }

        protected override void Awake()
        {
            base.Awake();
            // Set after base.Awake, so this status wins over any value the base sets.
            m_status = PopupStatus.Non;
        }

        protected override void PlayStart()
        {
            base.PlayStart();
            CCButton[] buttons = GetComponentsInChildren<CCButton>();
            foreach (CCButton button in buttons)
            {
                // Plain assignment replaces any handler the button already had.
                button.onClick = new Action<CCButton>(OnButtonClick);
            }
        }

        private void OnButtonClick(CCButton button)
        {
            // Clicks from any other button do nothing.
            if (button.ButtonID == GameButtonID.GoStore)
            {
                ClosePopup();
            }
        }

    }
}
