/*
 * Edits the chance of each weapon appearing, per level, kept as integer arrays in player
 * preferences. Start loads the level saved under "nivo", shows its values, and each click is
 * resolved by a raycast against plus/minus, save, next and previous buttons. Any save or level
 * change first calls Zapamti, which stores the array only when its entries add up to exactly 100.
 * Moving between levels reloads the array, so edits to one level persist only through that check.
 */
using System.Collections;
using UnityEngine;

public class TestPodesavanjaOruzja : MonoBehaviour
{
    public GameObject OsnovniHolder;

    public Transform DugmeSaveAndExit;
    public Transform[] DugmiciPlusVerovatnoce;
    public Transform[] DugmiciMinusVerovatnoce;
    public TextMesh[] TekstoviVerovatnoce;
    /// <summary>
    /// Holds 11 entries per level. Index 0 is included in the sum but has no on-screen control;
    /// buttons and texts i drive entry i + 1.
    /// </summary>
    int[] verovatnoce;

    public Transform DugmeSledeci;
    public Transform DugmePrethodni;
    /// <summary>
    /// level is the 1-based number shown to the user, and nivoZbogRazlicitihIndeksa is the same
    /// level less one, used in the storage key.
    /// </summary>
    public TextMesh Nivo; int level; int nivoZbogRazlicitihIndeksa;

    public TextMesh poruka;

    void Start()
    {
        level = PlayerPrefs.GetInt("nivo");
        nivoZbogRazlicitihIndeksa = level - 1;
        Nivo.text = level.ToString();
        Prikazi(nivoZbogRazlicitihIndeksa);
    }

    /// <summary>
    /// Returns true and writes the array under "OruzjaVer" plus the index only when the sum is 100.
    /// A sum of 97 shows a message to increase by 3, and a sum of 104 shows one to decrease by 4.
    /// </summary>
    bool Zapamti(int nivo)
    {
        int zbir = 0;
        for (int i = 0; i < 11; i++)
        {
            zbir = zbir + verovatnoce[i];
        }

        if (zbir > 100)
        {
            int koliko = zbir - 100;
            StartCoroutine(PrikaziPorukuError("zbir verovatnoca je " + zbir + ", smanji za " + koliko));
            zbir = 0;
            return false;
        }

        if (zbir < 100)
        {
            int koliko = 100 - zbir;
            StartCoroutine(PrikaziPorukuError("zbir verovatnoca je " + zbir + ", povecaj za " + koliko));
            zbir = 0;
            return false;
        }
        poruka.text = string.Empty;
        Debug.Log("zbir verovatnoca je : " + zbir);
        PlayerPrefsX.SetIntArray("OruzjaVer" + nivo.ToString(), verovatnoce);
        Debug.Log("Valjda sam zapamtio oruzja");
        return true;
    }

    IEnumerator PrikaziPorukuError(string t)
    {
        // A message is shown only when none is currently displayed, and it is cleared again after
        // a 0.0025 second wait.
        if (poruka.text == string.Empty)
        {
            poruka.text = t;
            yield return new WaitForSeconds(0.0025f);
            poruka.text = string.Empty;
        }
    }
    void Prikazi(int nivo)
    {
        // Replaces the working array with the one stored for this level, then refreshes the ten
        // visible entries 1 to 10.
        verovatnoce = PlayerPrefsX.GetIntArray("OruzjaVer" + nivo.ToString());

        for (int i = 0; i < 10; i++)
        {
            TekstoviVerovatnoce[i].text = verovatnoce[i+1].ToString();
        }
    }
    void Update()
    {


        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                for (int i = 0; i < 10; i++)
                {
                    // Each step changes one entry by 1, kept within 0 to 100, and redraws only
                    // that entry's text.
                    if (hit.transform == DugmiciPlusVerovatnoce[i].transform)
                    {
                        if (verovatnoce[i + 1] < 100)
                        {
                            verovatnoce[i + 1] = verovatnoce[i+1] + 1;
                            TekstoviVerovatnoce[i].text = verovatnoce[i+1].ToString();
                        }
                    }
                    if (hit.transform == DugmiciMinusVerovatnoce[i].transform)
                    {
                        if (verovatnoce[i + 1] > 0)
                        {
                            verovatnoce[i+1] = verovatnoce[i+1] - 1;
                            TekstoviVerovatnoce[i].text = verovatnoce[i+1].ToString();
                        }
                    }
                }
                if (hit.transform == DugmeSaveAndExit.transform)
                {
                    if (Zapamti(nivoZbogRazlicitihIndeksa))
                    {
                        OsnovniHolder.SetActive(true);
                        gameObject.SetActive(false);
                    }
                }
                // Next stops at index 11 and previous at index 0. Both move only after the current
                // level saves successfully.
                if (hit.transform == DugmeSledeci.transform && nivoZbogRazlicitihIndeksa < 11)
                {
                    if (Zapamti(nivoZbogRazlicitihIndeksa))
                    {


                        nivoZbogRazlicitihIndeksa = nivoZbogRazlicitihIndeksa + 1;
                        level = level + 1;

                        Nivo.text = level.ToString();
                        Prikazi(nivoZbogRazlicitihIndeksa);
                    }
                }
                if (hit.transform == DugmePrethodni.transform && nivoZbogRazlicitihIndeksa > 0)
                {
                    if (Zapamti(nivoZbogRazlicitihIndeksa))
                    {
                        nivoZbogRazlicitihIndeksa = nivoZbogRazlicitihIndeksa - 1;
                        level = level - 1;

                        Nivo.text = level.ToString();
                        Prikazi(nivoZbogRazlicitihIndeksa);
                    }
                }
            }
        }
    }
}
