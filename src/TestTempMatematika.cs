/*
 * Switches between panels of a settings menu on mouse release. A raycast from the pointer picks
 * the button under it: the weapon and monster buttons show their settings panel and hide the main
 * one, and the close button returns to the pause panel and turns this object off.
 */
using UnityEngine;

public class TestTempMatematika : MonoBehaviour
{
    public GameObject PauzaHolder;

    public Transform DugmePodesavanjaOruzja;
    public Transform DugmePodesavanjaMonstera;
    public Transform DugmeClosePodesavanja;

    public GameObject HolderPodesavanjaOruzja;
    public GameObject HolderPodesavanjaMonstera;
    public GameObject OsnovniHolder;

    /// <summary>
    /// Sets the initial panel state, with both settings panels hidden and only the main panel
    /// visible.
    /// </summary>
    void OnAwake()
    {
        HolderPodesavanjaOruzja.SetActive(false);
        HolderPodesavanjaMonstera.SetActive(false);
        OsnovniHolder.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {


        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // The weapon and monster buttons are exclusive, so one release opens only one
                // panel. The close check is separate and runs whatever else was hit.
                if (hit.transform == DugmePodesavanjaOruzja.transform)
                {
                    HolderPodesavanjaOruzja.SetActive(true);
                    OsnovniHolder.SetActive(false);

                }
                else if (hit.transform == DugmePodesavanjaMonstera.transform)
                {
                    HolderPodesavanjaMonstera.SetActive(true);
                    OsnovniHolder.SetActive(false);
                }
                if (hit.transform == DugmeClosePodesavanja.transform)
                {
                    PauzaHolder.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
