using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Scorekeeper on the parent of all enemies; its child count is the number of enemies left.
/// </summary>
public class TestSkriptaZaKraj : MonoBehaviour
{
	private void Start()
	{
		this.nivo = PlayerPrefs.GetInt("nivo");
		this.ScoreExperience.gameObject.SetActive(false);
		// Highscore is kept per level under a key ending in the level number.
		bool flag = !PlayerPrefs.HasKey("highscore" + this.nivo);
		if (flag)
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
		// In the tutorial kills add no score; after three, the tutorial object is told the
		// tutorial ended.
		bool flag = !this.tutorijal;
		if (flag)
		{
			bool flag2 = this.prvoubistvo;
			if (flag2)
			{
				bool flag3 = PlayerPrefs.GetInt("Sounds") == 1;
				if (flag3)
				{
					this.zvuci.UbioPrvog();
				}
				this.combopoeni = 0;
				this.prvoubistvo = false;
				this.vremeubistva = Time.time;
			}
			else
			{
				// Kills within 0.5 s of the previous one build the combo; a slower kill resets it
				// to 0.
				bool flag4 = Time.time - this.vremeubistva > 0.5f;
				if (flag4)
				{
					this.combopoeni = 0;
					this.vremeubistva = Time.time;
				}
				else
				{
					this.combopoeni++;
					bool flag5 = PlayerPrefs.GetInt("Sounds") == 1;
					if (flag5)
					{
						int i2 = this.combopoeni;
						int num = i2;
						// Combo sounds play at 5, 10, 15, 20, 25 and 30 with indexes 0 to 5.
						if (num != 5)
						{
							if (num != 10)
							{
								if (num != 15)
								{
									if (num != 20)
									{
										if (num != 25)
										{
											if (num == 30)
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
			// i is a 1-based monster type; for type 4 with combo 2 this adds 4 + 2 = 6.
			this.score = this.score + this.poeniPoMonsteru[i - 1] + this.combopoeni;
			bool flag6 = this.nivo != 12;
			if (flag6)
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
			bool flag7 = this.ubijenihtutorijal >= 3;
			if (flag7)
			{
				this.tutorijal = false;
				GameObject.Find("TutorialIOstalo").SendMessage("UbijeniM");
			}
			Debug.Log("ubijenih tutorijal" + this.ubijenihtutorijal);
		}
	}

	private IEnumerator KrajTut()
	{
	    const float x = 0.01f;
		yield return new WaitForSeconds(x);
		this.tutorijal = false;
		GameObject.Find("TutorialIOstalo").SendMessage("UbijeniM");
		yield break;
	}

	public int UkupanBrojPoena()
	{
		return this.score;
	}

	private void ProveriDecu()
	{
		// Outside endless mode the level is won when no enemies remain as children; in endless
		// mode a new wave is requested whenever fewer than 5 remain.
		bool flag = base.gameObject.transform.childCount == 0 && this.nivo != 12;
		if (flag)
		{
			this.nijekraj = false;
			Debug.Log("kraj");
			GameObject.Find("UmreoEkran").SendMessage("Pobedio");
			GameObject.Find("KontrolerZaOruzja").SendMessage("PrekiniPadanje");
		}
		else
		{
			bool flag2 = base.gameObject.transform.childCount < 5 && this.nivo == 12;
			if (flag2)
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
		bool flag = this.vremejezaproveru;
		if (flag)
		{
			this.vremejezaproveru = false;
			this.StartCoroutine(this.ProveriIPrimakni());
		}
	}

	/// <summary>
	/// Runs every 0.5 s; if no active enemy is within granicaX (35) of the camera on x, one to
	/// three are moved to exactly that distance on their own side.
	/// </summary>
	private IEnumerator ProveriIPrimakni()
	{
		for (int i = 0; i < base.gameObject.transform.childCount; i++)
		{
			bool flag = this.nijedanblizu && base.gameObject.transform.GetChild(i).gameObject.activeInHierarchy;
			if (flag)
			{
				bool flag2 = base.gameObject.transform.GetChild(i).transform.position.x - Camera.main.transform.position.x < this.granicaX;
				if (flag2)
				{
					bool flag3 = Camera.main.transform.position.x - base.gameObject.transform.GetChild(i).transform.position.x < this.granicaX;
					if (flag3)
					{
						this.nijedanblizu = false;
					}
				}
			}
		}
		bool flag4 = this.nijedanblizu;
		if (flag4)
		{
			// Upper bound is exclusive, so this picks 1, 2 or 3.
			this.kolikodaihpriblizi = UnityEngine.Random.Range(1, 4);
			for (int j = 0; j < base.gameObject.transform.childCount; j++)
			{
				bool flag5 = this.kolikodaihpriblizi > 0 && base.gameObject.transform.GetChild(j).gameObject.activeInHierarchy;
				if (flag5)
				{
					this.kolikodaihpriblizi--;
					bool flag6 = base.gameObject.transform.GetChild(j).transform.position.x - Camera.main.transform.position.x > 0f;
					if (flag6)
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
		yield return new WaitForSeconds(0.5f);
		this.nijedanblizu = true;
		this.vremejezaproveru = true;
		yield break;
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

	/// <summary>
	/// Points per monster type; index is the type passed to RikavelaMonster minus one.
	/// </summary>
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
