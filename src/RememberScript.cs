/*
 * Keeps one persistent holder of player progress and settings across scene loads. Awake marks it
 * to survive loads and counts the GameObjects named RememberScript. If more than one exists it
 * destroys this new copy; otherwise it calls the API loader.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class RememberScript : MonoBehaviour
{
	public bool needToFindNewestRememberScript;
	public int highestZoneAvailable;
	public int highestLevelAvailable;
	public int ourCurrentZone;
	public int ourCurrentLevel;
	public bool autoShowLevelSelect;
	/// <summary>
	/// Best score per zone and level, for three zones of four levels each.
	/// </summary>
	public int level1_1Score;
	public int level1_2Score;
	public int level1_3Score;
	public int level1_4Score;
	public int level2_1Score;
	public int level2_2Score;
	public int level2_3Score;
	public int level2_4Score;
	public int level3_1Score;
	public int level3_2Score;
	public int level3_3Score;
	public int level3_4Score;
	public int totalHighScore;
	public bool initializedTips;
	public bool shouldShowTips;
	public bool kongregateHasLoaded;
	public bool returningToMainMenu;
	/// <summary>
	/// Starts at zero on each new instance and counts this object too, so 1 means no other copy
	/// exists; e.g. reloading the scene with the kept copy present gives 2.
	/// </summary>
	public int counter;
	public bool readyToCheck;
	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
		var enumerator = UnityRuntimeServices.GetEnumerator(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)));
		GameObject _obj;
		while (enumerator.MoveNext())
		{
			_obj = ((GameObject)(enumerator.Current));
			if (_obj.name == "RememberScript")
			{
				counter++;
			}
		}
		if (counter > 1)
		{
			// This copy is the newer one, so it goes and the persistent one keeps the progress.
			Destroy(gameObject);
		}
		else
		{
			InitKongregate();
		}
	}
	public virtual void InitKongregate()
	{
		// When coming back to the main menu, the loaded flag is set to true before the loader is
		// invoked again.
		if (returningToMainMenu)
		{
			kongregateHasLoaded = true;
		}
		print(kongregateHasLoaded);
		// Found by object name and component name at call time; the loader is invoked every time
		// this runs.
		UnityRuntimeServices.Invoke(GameObject.Find("KongregateAPIFunctions").GetComponent("KongregateAPI"), "LoadUpKongregateAPI", new object[] {}, typeof(MonoBehaviour));
	}
}
