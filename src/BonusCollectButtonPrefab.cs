/*
 * On mouse release, passes the press to the bonus result panel on the parent object, whether that
 * panel is a BonusFailedScript or a BonusWinScript.
 */
using UnityEngine;

public class BonusCollectButtonPrefab : MonoBehaviour
{
    void OnMouseUp()
    {
        BonusFailedScript BonusFail = transform.parent.gameObject.GetComponent<BonusFailedScript>();
        if (BonusFail != null)
        {
            BonusFail.ButtonPressed();
        }

        // Both lookups run, so a parent holding both scripts gets both calls.
        BonusWinScript BonusWin = transform.parent.gameObject.GetComponent<BonusWinScript>();
        if (BonusWin != null)
        {
            BonusWin.ButtonPressed();
        }
    }
}
