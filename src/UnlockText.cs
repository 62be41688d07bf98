/*
 * Shows whether the selected car is unlocked, using a GUIText label. TextChange picks the car by
 * number and reads its saved unlock flag from PlayerPrefs. It then either shows an unlocked
 * message anchored low or builds a requirement message, which After splits at the hyphen into
 * stacked lines. A static reference to the enabled instance lets other code call TextChange.
 */
using UnityEngine;

public class UnlockText : MonoBehaviour {

    /// <summary>
    /// Set by the first instance enabled while it is empty, and cleared by any disable.
    /// </summary>
    public static UnlockText mscript_lockText;
    public string _levelDescriptionText;
    public GUIText _levelDescription;

    void OnEnable()
    {
        if (mscript_lockText == null)
        {
            mscript_lockText = this;
        }
        // Car 1 has no saved flag check, so enabling always starts on the unlocked message.
        TextChange(1);
    }

    /// <summary>
    /// Clears the shared reference so callers see null while this label is disabled.
    /// </summary>
    void OnDisable()
    {
        if (mscript_lockText != null)
        {
            mscript_lockText = null;
        }
    }

    /// <summary>
    /// Splits _levelDescriptionText at each hyphen and joins the parts with a newline after each
    /// one; " Drive 100 km - to unlock this car" becomes two lines, " Drive 100 km " and " to
    /// unlock this car", each followed by a newline.
    /// </summary>
    void After()
    {
        string[] s = new string[5];
        if (_levelDescriptionText.Contains("-"))
        {
            s = _levelDescriptionText.Split('-');
        }
        string s1 = string.Empty;
        for (int i = 0; i < s.Length; i++)
        {
            s1 += s[i] + "\n";
        }
        // Replaces the whole label text; the caller sets the anchor beforehand.
        _levelDescription.text = s1;
    }

    /// <summary>
    /// Numbers outside 1 to 10 leave the label as it was. For cars 2 to 10 a stored value of 1
    /// marks the car unlocked; any other value, including the 0 PlayerPrefs returns for a missing
    /// key, shows the distance requirement.
    /// </summary>
    public void TextChange(int carNumber)
    {
        if (carNumber == 1)
        {
            _levelDescription.anchor = TextAnchor.LowerCenter;
            _levelDescription.text = "CAR UNLOCKED";
        }
        else if (carNumber == 2)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v2) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED ";
            }
            else
            {
                // The middle anchor centres the multi-line requirement text, while the single-line
                // unlocked message sits on the lower edge.
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                // The hyphen is where After breaks the line.
                _levelDescriptionText = " Drive 100 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 3)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v3) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 500 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 4)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v4) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 2000 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 5)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v5) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 50 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 6)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v6) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 250 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 7)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v7) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 600 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 8)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v8) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 400 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 9)
        {
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v9) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 1000 km - to unlock this car";
                After();
            }
        }
        else if (carNumber == 10)
        {
            // Each branch follows the same pattern with its own flag key and distance, so adding a
            // car means adding another branch like this one.
            if (PlayerPrefs.GetInt(GameSaveData.prefs_v10) == 1)
            {
                _levelDescription.anchor = TextAnchor.LowerCenter;
                _levelDescription.text = "CAR UNLOCKED";
            }
            else
            {
                _levelDescription.anchor = TextAnchor.MiddleCenter;
                _levelDescriptionText = " Drive 1450 km - to unlock this car";
                After();
            }
        }
    }
}
