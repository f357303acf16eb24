/*
 * Locked only while both this item and the all-items product report locked.
 */
using TabTale;

public class PersonalDressButtonState : ButtonStateControl {
    protected override void UpdateLockState () {
		IsLocked = m_MainControl.IsItemLocked(m_ProductID, m_RVKey) && m_MainControl.IsItemLocked(GameProductID.AllItems, string.Empty);
	}
}
