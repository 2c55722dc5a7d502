/*
 * Collects enemy deaths reported through RikavelaMonster, which the enemies call after detaching
 * from this object, so the child count already excludes the dead one. Each kill outside tutorial
 * mode adds the points for its type plus a combo bonus, refreshes both TextMesh displays and
 * ppprvibroj, and then ProveriDecu either signals a win or, on level 12, asks for the next wave.
 * Independently, LateUpdate runs ProveriIPrimakni every 0.5 s to pull enemies toward the camera
 * when none is within granicaX.
 */
using System;
using System.Collections;
using UnityEngine;

public class TestSkriptaZaKraj : MonoBehaviour
{
	private void Start()
	{
		// Level 12 changes the display and the end checks: it shows no kill total, never signals a
		// win, and asks for waves instead.
		this.nivo = PlayerPrefs.GetInt("nivo");
		this.ScoreExperience.gameObject.SetActive(false);
		if (!PlayerPrefs.HasKey("highscore" + this.nivo))
		{
			PlayerPrefs.SetInt("highscore" + this.nivo, 0);
		}
		else
		{
			this.highScore = PlayerPrefs.GetInt("highscore" + this.nivo);
		}
		PlayerPrefs.SetInt("ppprvibroj", 0);
	}

	public void RikavelaMonster(int i)
	{
		if (!this.tutorijal)
		{
			if (this.prvoubistvo)
			{
				if (PlayerPrefs.GetInt("Sounds") == 1)
				{
					this.zvuci.UbioPrvog();
				}
				this.combopoeni = 0;
				this.prvoubistvo = false;
				this.vremeubistva = Time.time;
			}
			else
			{
				// Each kill is timed against the previous one: kills at 10.0, 10.3 and 10.6 s give
				// combo 0, 1 and 2. A gap over 0.5 s resets the combo to 0.
				if (Time.time - this.vremeubistva > 0.5f)
				{
					this.combopoeni = 0;
					this.vremeubistva = Time.time;
				}
				else
				{
					this.combopoeni++;
					if (PlayerPrefs.GetInt("Sounds") == 1)
					{
						// With Sounds on, combo values 5, 10, 15, 20, 25 and 30 play UbioX(0)
						// through UbioX(5), and other values play nothing.
						if (this.combopoeni != 5)
						{
							if (this.combopoeni != 10)
							{
								if (this.combopoeni != 15)
								{
									if (this.combopoeni != 20)
									{
										if (this.combopoeni != 25)
										{
											if (this.combopoeni == 30)
											{
												this.zvuci.UbioX(5);
											}
										}
										else
										{
											this.zvuci.UbioX(4);
										}
									}
									else
									{
										this.zvuci.UbioX(3);
									}
								}
								else
								{
									this.zvuci.UbioX(2);
								}
							}
							else
							{
								this.zvuci.UbioX(1);
							}
						}
						else
						{
							this.zvuci.UbioX(0);
						}
					}
					this.vremeubistva = Time.time;
				}
			}
			this.BrojUbijenihMonstera++;
			// i indexes the 13-entry table starting from 1: RikavelaMonster(4) at combo 2 adds 4 +
			// 2 = 6. Any i outside 1..13 throws.
			this.score = this.score + this.poeniPoMonsteru[i - 1] + this.combopoeni;
			if (this.nivo != 12)
			{
				this.ScoreExperience2.text = this.BrojUbijenihMonstera.ToString() + "/" + this.UkupanBrojMonstera.ToString();
			}
			else
			{
				this.ScoreExperience2.text = this.BrojUbijenihMonstera.ToString();
			}
			this.ScoreExperience.text = this.score.ToString();
			PlayerPrefs.SetInt("ppprvibroj", this.BrojUbijenihMonstera);
			this.ProveriDecu();
		}
		else
		{
			this.ubijenihtutorijal++;
			// Tutorial kills add no score. The third one ends tutorial mode and sends UbijeniM to
			// TutorialIOstalo.
			if (this.ubijenihtutorijal >= 3)
			{
				this.tutorijal = false;
				GameObject.Find("TutorialIOstalo").SendMessage("UbijeniM");
			}
			Debug.Log("ubijenih tutorijal" + this.ubijenihtutorijal);
		}
	}

	private IEnumerator KrajTut()
	{
		yield return new WaitForSeconds(0.01f);
		this.tutorijal = false;
		GameObject.Find("TutorialIOstalo").SendMessage("UbijeniM");
	}

	public int UkupanBrojPoena()
	{
		return this.score;
	}

	private void ProveriDecu()
	{
		// Outside level 12, having no children left means a win: Pobedio goes to UmreoEkran and
		// PrekiniPadanje to KontrolerZaOruzja. On level 12, every kill that leaves fewer than 5
		// children sends SledeciTalas.
		if (base.gameObject.transform.childCount == 0 && this.nivo != 12)
		{
			this.nijekraj = false;
			Debug.Log("kraj");
			GameObject.Find("UmreoEkran").SendMessage("Pobedio");
			GameObject.Find("KontrolerZaOruzja").SendMessage("PrekiniPadanje");
		}
		else
		{
			if (base.gameObject.transform.childCount < 5 && this.nivo == 12)
			{
				this.InstancirajMonstera.SendMessage("SledeciTalas");
			}
		}
	}

	public void UkupanBroj(int p)
	{
		this.UkupanBrojMonstera = p;
		PlayerPrefs.SetInt("ppdrugibroj", p);
		this.ScoreExperience2.text = this.BrojUbijenihMonstera.ToString() + "/" + this.UkupanBrojMonstera.ToString();
	}

	public void Tutorijal()
	{
		this.tutorijal = true;
	}

	public void ZavrsenTutorijal()
	{
		this.tutorijal = false;
	}

	private void LateUpdate()
	{
		// vremejezaproveru keeps a single ProveriIPrimakni running, and that coroutine re-arms it
		// at its end.
		if (this.vremejezaproveru)
		{
			this.vremejezaproveru = false;
			this.StartCoroutine(this.ProveriIPrimakni());
		}
	}

	private IEnumerator ProveriIPrimakni()
	{
		// Any active child whose distance from the camera on x is under granicaX (35) clears
		// nijedanblizu.
		for (int i = 0; i < base.gameObject.transform.childCount; i++)
		{
			if (this.nijedanblizu && base.gameObject.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				if (base.gameObject.transform.GetChild(i).transform.position.x - Camera.main.transform.position.x < this.granicaX)
				{
					if (Camera.main.transform.position.x - base.gameObject.transform.GetChild(i).transform.position.x < this.granicaX)
					{
						this.nijedanblizu = false;
					}
				}
			}
		}
		// If no child is near, Random.Range(1, 4) picks 1 to 3, since the upper bound is excluded.
		// That many active children, in hierarchy order, are set exactly granicaX from the camera
		// on their own side, with y and z kept: with the camera at 100, a child at 180 moves to
		// 135 and one at 20 moves to 65.
		if (this.nijedanblizu)
		{
			this.kolikodaihpriblizi = UnityEngine.Random.Range(1, 4);
			for (int j = 0; j < base.gameObject.transform.childCount; j++)
			{
				if (this.kolikodaihpriblizi > 0 && base.gameObject.transform.GetChild(j).gameObject.activeInHierarchy)
				{
					this.kolikodaihpriblizi--;
					if (base.gameObject.transform.GetChild(j).transform.position.x - Camera.main.transform.position.x > 0f)
					{
						base.gameObject.transform.GetChild(j).transform.position = new Vector3(Camera.main.transform.position.x + this.granicaX, base.gameObject.transform.GetChild(j).transform.position.y, base.gameObject.transform.GetChild(j).transform.position.z);
					}
					else
					{
						base.gameObject.transform.GetChild(j).transform.position = new Vector3(Camera.main.transform.position.x - this.granicaX, base.gameObject.transform.GetChild(j).transform.position.y, base.gameObject.transform.GetChild(j).transform.position.z);
					}
					this.nijedanblizu = false;
				}
			}
		}
		// Both flags reset after 0.5 s, so the check runs at most twice a second.
		yield return new WaitForSeconds(0.5f);
		this.nijedanblizu = true;
		this.vremejezaproveru = true;
	}

	public TextMesh ScoreExperience2;

	public TextMesh ScoreExperience;

	public ZvuciSkriptaGlavna zvuci;

	public GameObject InstancirajMonstera;

	private int test;

	private int UkupanBrojMonstera;

	private int BrojUbijenihMonstera;

	private int score;

	private int highScore;

	private bool nijekraj = true;

	private int nivo;

	private bool prvoubistvo = true;

	private float vremeubistva;

	private int combopoeni;

	private int bonusPoeniPreostaliHealth;

	private int ubijenihtutorijal;

	private bool tutorijal;

	private int kolikodaihpriblizi;

	private int[] poeniPoMonsteru = new int[]
	{
		3,
		2,
		4,
		4,
		8,
		8,
		5,
		5,
		2,
		10,
		5,
		10,
		15
	};

	private bool vremejezaproveru = true;

	private bool nijedanblizu = true;

	private float granicaX = 35f;
}
