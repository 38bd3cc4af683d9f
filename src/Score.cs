/*
 * Computes end-of-level bonuses from state held by other components: the timer in DisplayTime, the
 * ant count in DisplayAntCount, the ant goal in LevelClearScreen, and the current zone and level
 * in the persistent RememberScript. Start caches the first three from the MAIN object, and they
 * stay null until Start has run, so the Calculate methods are meant to run after it. Each method
 * stores its result in the matching field as well as returning it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Score : MonoBehaviour
{
	public int timeBonus;
	public int antBonus;
	public int foodBonus;
	public int ringBonus;
	/// <summary>
	/// Points lost per second beyond the level's target time.
	/// </summary>
	public int falloffPerSecond = 60;
	public int minimumTimeToCompleteLevel;
	public int ourLevel;
	public int ourZone;
	public int numFoodsGathered;
	public int ringsGathered;
	public object DisplayAntCountScript;
	public object DisplayTimeScript;
	public object LevelClearScreenScript;
	public virtual void Start()
	{
		DisplayAntCountScript = GameObject.Find("MAIN").GetComponent("DisplayAntCount");
		DisplayTimeScript = GameObject.Find("MAIN").GetComponent("DisplayTime");
		LevelClearScreenScript = GameObject.Find("MAIN").GetComponent("LevelClearScreen");
		numFoodsGathered = 0;
	}
	public virtual int CalculateRingBonus()
	{
		// 1500 points per ring, e.g. 3 rings give 4500; a negative ring count would give a
		// negative product, which is raised to 0.
		ringBonus = (1500 * ringsGathered);
		if (ringBonus < 0)
		{
			ringBonus = 0;
		}
		return ringBonus;
	}
	public virtual int CalculateFoodBonus()
	{
		// Does not compute the bonus; it only raises a negative foodBonus to 0 and returns it.
		if (foodBonus < 0)
		{
			foodBonus = 0;
		}
		return foodBonus;
	}
	public virtual int CalculateTimeBonus()
	{
		// 10000 minus 60 points per second over the target: a 30-second finish against a 20-second
		// target gives 10000 − 10 × 60 = 9400, and the bonus reaches 0 about 167 seconds past the
		// target.
		timeBonus = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 10000, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(DisplayTimeScript, "timer"), DetermineTimeToCompleteLevel()), falloffPerSecond)));
		// Finishing faster than the target would push the result above 10000, so it is capped
		// there.
		if (timeBonus > 10000)
		{
			timeBonus = 10000;
		}
		if (timeBonus < 0)
		{
			timeBonus = 0;
		}
		return timeBonus;
	}
	public virtual int CalculateAntBonus()
	{
		// Scales 10000 by the ant goal over the ants counted: a goal of 5 with 10 ants gives 5000,
		// and with 4 ants gives 12500. Unlike the other bonuses, no clamp is applied.
		antBonus = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", 10000, UnityRuntimeServices.GetProperty(LevelClearScreenScript, "numOfAntsNeededToWin")), UnityRuntimeServices.GetProperty(DisplayAntCountScript, "antCount")));
		return antBonus;
	}
	public virtual int DetermineTimeToCompleteLevel()
	{
		// Zone and level are looked up on the persistent RememberScript object on each call, not
		// cached.
		ourZone = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentZone"));
		ourLevel = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GameObject.Find("RememberScript").GetComponent("RememberScript"), "ourCurrentLevel"));
		// Only zone 1 has distinct targets, 15, 20 and 25 seconds for levels 1 to 3; every other
		// zone and level combination gets 25.
		if (ourZone == 1)
		{
			if (ourLevel == 1)
			{
				minimumTimeToCompleteLevel = 15;
			}
			else if (ourLevel == 2)
			{
				minimumTimeToCompleteLevel = 20;
			}
			else if (ourLevel == 3)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else
			{
				minimumTimeToCompleteLevel = 25;
			}
		}
		else if (ourZone == 2)
		{
			if (ourLevel == 1)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else if (ourLevel == 2)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else if (ourLevel == 3)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else
			{
				minimumTimeToCompleteLevel = 25;
			}
		}
		else if (ourZone == 3)
		{
			if (ourLevel == 1)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else if (ourLevel == 2)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else if (ourLevel == 3)
			{
				minimumTimeToCompleteLevel = 25;
			}
			else
			{
				minimumTimeToCompleteLevel = 25;
			}
		}
		else if (ourLevel == 1)
		{
			minimumTimeToCompleteLevel = 25;
		}
		else if (ourLevel == 2)
		{
			minimumTimeToCompleteLevel = 25;
		}
		else if (ourLevel == 3)
		{
			minimumTimeToCompleteLevel = 25;
		}
		else
		{
			minimumTimeToCompleteLevel = 25;
		}
		return minimumTimeToCompleteLevel;
	}
}
