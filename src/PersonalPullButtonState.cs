/*
 * Decides whether the pull bar is locked. It is locked only when neither this product nor
 * all-items is purchased, no temporary release is active, and a first pull has been recorded. The
 * first release through ShowRV records that first pull; later releases grant a temporary release.
 */
using TabTale;

public class PersonalPullButtonState : ButtonStateControl {
    private bool mTempRelase = false, mFirstUse = false;

	protected override void UpdateLockState () {
        if (!mFirstUse) {
            // The record is re-read until it becomes true, then cached in mFirstUse.
            mFirstUse = m_MainControl.gameRecord.GetBool("personal_first_pull");
        }
		IsLocked = !m_MainControl.IsPurchased(m_ProductID) &&
					!m_MainControl.IsPurchased(GameProductID.AllItems) &&
					!mTempRelase &&
					mFirstUse
					;
	}

    protected override void OnRvReleased() {
        base.OnRvReleased();
        if (!mFirstUse) {
            m_MainControl.gameRecord.SetData("personal_first_pull", true);
            mFirstUse = true;
        } else {
            mTempRelase = true;
        }
    }

    /// <summary>
    /// Assigning any value also records the first pull.
    /// </summary>
    public bool isTempRelase {
        set {
            mTempRelase = value;
            m_MainControl.gameRecord.SetData("personal_first_pull", true);
            mFirstUse = true;
        }
    }
}
