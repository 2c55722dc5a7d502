/*
 * Drives a segmented health bar of up to seven bars, each covering 20 health points and drawn by
 * switching on one of six named fill-state children. Start keeps MaxHealth at 100 and hides Bar6
 * and Bar7 when the stored character choice is 1, and otherwise raises MaxHealth to 140. It then
 * puts one overlay in front of each bar and hides the overlays' holder. PromeniHealth maps a
 * health value to bar states through UkljuciPosto and turns the overlay holder on or off through
 * UkljuciTreperenje, while ResetujHealth fills every bar again.
 */
using UnityEngine;
using System.Collections;

public class HealthScript : MonoBehaviour {

    /// <summary>
    /// Parent of all bars; Start moves it to a fixed local position when the two top bars are
    /// hidden.
    /// </summary>
    public GameObject Barovi;
    /// <summary>
    /// Bars run from the lowest health (Bar1) to the highest (Bar7), with one overlay per bar of
    /// the same number. UkljuciPosto shows something on a bar only if that bar's children are named
    /// after the NaziviPosto entries.
    /// </summary>
    public GameObject Bar1, Bar2, Bar3, Bar4, Bar5, Bar6, Bar7,trepkanje2,
        trepkanje3,trepkanje4,trepkanje5,trepkanje6,trepkanje7,trepkanje1;
    /// <summary>
    /// Parent of the overlays; UkljuciTreperenje switches only this holder, so all overlays show or
    /// hide together.
    /// </summary>
    public GameObject trepkanjeHolder;
    /// <summary>
    /// Child names for the six fill states, from the 0% state at index 0 to the 100% state at index
    /// 5; inside a bar, PromeniHealth steps through indexes 1 to 5 every 4 points.
    /// </summary>
    string[] NaziviPosto = { "Stanje0%", "Stanje20%", "Stanje40%", "Stanje60%", "Stanje80%", "Stanje100%" };
    /// <summary>
    /// Seven bars times 20 points; it becomes MaxHealth for any character choice other than 1.
    /// </summary>
    private int tempHealth = 140;
	public int MaxHealth = 100;
	// Use this for initialization
	void Start () {

        // Character 1 gets five bars and keeps MaxHealth at 100. Any other value, including the 0
        // that GetInt returns for a missing key, gets all seven bars and 140.
        if (PlayerPrefs.GetInt("Karakter") == 1)
        {
            Bar6.SetActive(false);
            Bar7.SetActive(false);
            trepkanje6.SetActive(false);
            trepkanje7.SetActive(false);
            Barovi.transform.localPosition = new Vector3(3.25f, -0.06f, 0);
        }else
		{
			MaxHealth = tempHealth;
		}

        // Each overlay takes its bar's world position moved 0.5 units toward negative z. Bar6 and
        // Bar7 are still read after being hidden, which works because an inactive object keeps its
        // transform.
        trepkanje1.transform.position = new Vector3(Bar1.transform.position.x, Bar1.transform.position.y, Bar1.transform.position.z - 0.5f);
        trepkanje2.transform.position = new Vector3(Bar2.transform.position.x, Bar2.transform.position.y, Bar2.transform.position.z - 0.5f);
        trepkanje3.transform.position = new Vector3(Bar3.transform.position.x, Bar3.transform.position.y, Bar3.transform.position.z-0.5f);
        trepkanje4.transform.position = new Vector3(Bar4.transform.position.x, Bar4.transform.position.y, Bar4.transform.position.z - 0.5f);
        trepkanje5.transform.position = new Vector3(Bar5.transform.position.x, Bar5.transform.position.y, Bar5.transform.position.z - 0.5f);
        trepkanje6.transform.position = new Vector3(Bar6.transform.position.x, Bar6.transform.position.y, Bar6.transform.position.z - 0.5f);
        trepkanje7.transform.position = new Vector3(Bar7.transform.position.x, Bar7.transform.position.y, Bar7.transform.position.z - 0.5f);

        // Overlays start hidden; PromeniHealth shows them only for health of 40 or less.
        trepkanjeHolder.SetActive(false);
	}


    /// <summary>
    /// Walks health from 140 down to 0 with one PromeniHealth call every 0.2 s, so the full drain
    /// takes 141 steps, about 28 s.
    /// </summary>
    IEnumerator TestSmanjivanje()
    {
		int a = 140;
		while(a > -1)
		{
			PromeniHealth(a);
			yield return new WaitForSeconds(0.2f);
			a--;
		}
	}

    void Update()
    {

    }



    /// <summary>
    /// Picks a band in 20-point steps: up to 20 uses Bar1, 21 to 40 uses Bar2, and so on, with Bar7
    /// taking every value from 121 up. Bars below the band are set full and bars above it empty.
    /// The band's own bar gets one of five fill states. Example: 30 enters the under-41 branch, so
    /// Bar1 is full and Bar3 to Bar7 are empty. Bar2 gets NaziviPosto[3], since 30 is not below 28
    /// but is below 32.
    /// </summary>
    void PromeniHealth(int TrenutniHealth)
    {
        if (TrenutniHealth < 21)
        {
            UkljuciPosto(Bar2, NaziviPosto[0]);
            UkljuciPosto(Bar3, NaziviPosto[0]);
            UkljuciPosto(Bar4, NaziviPosto[0]);
            UkljuciPosto(Bar5, NaziviPosto[0]);
            UkljuciPosto(Bar6, NaziviPosto[0]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            // Only Bar1 can show the empty state: zero or negative health gives index 0, while 1
            // to 3 still give index 1.
            if(TrenutniHealth<=0)
            {
                UkljuciPosto(Bar1, NaziviPosto[0]);
            }
            else if (TrenutniHealth < 4)
            {
                UkljuciPosto(Bar1, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 8)
            {
                UkljuciPosto(Bar1, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 12)
            {
                UkljuciPosto(Bar1, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 16)
            {
                UkljuciPosto(Bar1, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar1, NaziviPosto[5]);
            }
            // Values 1 and 2 both show the overlay holder; every band from 41 upward passes 3,
            // which hides it.
            UkljuciTreperenje(1);
        }
        else if (TrenutniHealth < 41)
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar3, NaziviPosto[0]);
            UkljuciPosto(Bar4, NaziviPosto[0]);
            UkljuciPosto(Bar5, NaziviPosto[0]);
            UkljuciPosto(Bar6, NaziviPosto[0]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            // In each band above the first, the lowest 3 points give index 1 and the top 5 give
            // index 5; here that means 21 to 23 and 36 to 40.
            if (TrenutniHealth < 24)
            {
                UkljuciPosto(Bar2, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 28)
            {
                UkljuciPosto(Bar2, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 32)
            {
                UkljuciPosto(Bar2, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 36)
            {
                UkljuciPosto(Bar2, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar2, NaziviPosto[5]);
            }
            UkljuciTreperenje(2);
        }
        else if (TrenutniHealth < 61)
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar4, NaziviPosto[0]);
            UkljuciPosto(Bar5, NaziviPosto[0]);
            UkljuciPosto(Bar6, NaziviPosto[0]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            if (TrenutniHealth < 44)
            {
                UkljuciPosto(Bar3, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 48)
            {
                UkljuciPosto(Bar3, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 52)
            {
                UkljuciPosto(Bar3, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 56)
            {
                UkljuciPosto(Bar3, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar3, NaziviPosto[5]);
            }
            UkljuciTreperenje(3);
        }
        else if (TrenutniHealth < 81)
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar3, NaziviPosto[5]);
            UkljuciPosto(Bar5, NaziviPosto[0]);
            UkljuciPosto(Bar6, NaziviPosto[0]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            if (TrenutniHealth < 64)
            {
                UkljuciPosto(Bar4, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 68)
            {
                UkljuciPosto(Bar4, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 72)
            {
                UkljuciPosto(Bar4, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 76)
            {
                UkljuciPosto(Bar4, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar4, NaziviPosto[5]);
            }
            UkljuciTreperenje(3);
        }
        else if (TrenutniHealth < 101)
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar3, NaziviPosto[5]);
            UkljuciPosto(Bar4, NaziviPosto[5]);
            UkljuciPosto(Bar6, NaziviPosto[0]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            if (TrenutniHealth < 84)
            {
                UkljuciPosto(Bar5, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 88)
            {
                UkljuciPosto(Bar5, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 92)
            {
                UkljuciPosto(Bar5, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 96)
            {
                UkljuciPosto(Bar5, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar5, NaziviPosto[5]);
            }
            UkljuciTreperenje(3);
        }
        else if (TrenutniHealth < 121)
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar3, NaziviPosto[5]);
            UkljuciPosto(Bar4, NaziviPosto[5]);UkljuciPosto(Bar5, NaziviPosto[5]);
            UkljuciPosto(Bar7, NaziviPosto[0]);
            if (TrenutniHealth < 104)
            {
                UkljuciPosto(Bar6, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 108)
            {
                UkljuciPosto(Bar6, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 112)
            {
                UkljuciPosto(Bar6, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 116)
            {
                UkljuciPosto(Bar6, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar6, NaziviPosto[5]);
            }
            UkljuciTreperenje(3);
        }
        else
        {
            UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar3, NaziviPosto[5]);
            UkljuciPosto(Bar4, NaziviPosto[5]);UkljuciPosto(Bar5, NaziviPosto[5]);
            UkljuciPosto(Bar6, NaziviPosto[5]);
            if (TrenutniHealth < 124)
            {
                UkljuciPosto(Bar7, NaziviPosto[1]);
            }
            else if (TrenutniHealth < 128)
            {
                UkljuciPosto(Bar7, NaziviPosto[2]);
            }
            else if (TrenutniHealth < 132)
            {
                UkljuciPosto(Bar7, NaziviPosto[3]);
            }
            else if (TrenutniHealth < 136)
            {
                UkljuciPosto(Bar7, NaziviPosto[4]);
            }
            else
            {
                UkljuciPosto(Bar7, NaziviPosto[5]);
            }
            UkljuciTreperenje(3);
        }
    }

    /// <summary>
    /// Shows every child of bar whose name exactly equals ime and hides all the others. If no child
    /// matches, the whole bar goes blank.
    /// </summary>
    void UkljuciPosto(GameObject bar, string ime)
    {
        for (int i = 0; i < bar.transform.childCount; i++)
        {
            if (bar.transform.GetChild(i).name == ime)
            {
                bar.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                bar.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills all seven bars and hides the overlay holder. UmreoSkripta.Kupio reaches this method by
    /// name through SendMessage on HealthHUD, so renaming it breaks the revive path.
    /// </summary>
    void ResetujHealth()
    {
        UkljuciPosto(Bar1, NaziviPosto[5]);
            UkljuciPosto(Bar2, NaziviPosto[5]); UkljuciPosto(Bar3, NaziviPosto[5]);
            UkljuciPosto(Bar4, NaziviPosto[5]); UkljuciPosto(Bar5, NaziviPosto[5]);
            UkljuciPosto(Bar6, NaziviPosto[5]); UkljuciPosto(Bar7, NaziviPosto[5]);

        UkljuciTreperenje(3);
    }
    void UkljuciTreperenje(int staigde)
    {
        if (staigde == 3)
        {
            trepkanjeHolder.SetActive(false);
        }
        else
        {
            trepkanjeHolder.SetActive(true);
        }
    }
}
