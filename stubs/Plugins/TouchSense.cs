// Stand-in for the TouchSense haptics plugin (a device): playBuiltinEffect only records the effect number.
using System.Collections.Generic;

public class TouchSense {

	/// <summary>
	/// Always present, as on a phone with the plugin installed.
	/// </summary>
	public static TouchSense instance = new TouchSense();

	/// <summary>
	/// Every effect played, in order; tests read and clear it.
	/// </summary>
	public static List<int> OdigraniEfekti = new List<int>();

	public void playBuiltinEffect(int efekat){
		OdigraniEfekti.Add(efekat);
	}
}
