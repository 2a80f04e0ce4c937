/*
 * Tracks a memory-limit flag and frees unused assets when a memory warning arrives. Awake
 * registers the instance on PC and disables the component, so Update runs only after something
 * enables it. Update then raises the alert flag when the limit flag is set, provided PC.objMontage
 * exists and is not loading objects. Clearing the limit flag also clears the alert.
 */
using Zalnorel.Global;
using System;
using System.Collections;
using UnityEngine;

public class MemoryController : MonoBehaviour
{
    private bool _memoryLimitReached = false;

    public bool AlertMemoryLimitReached { get; set; }

    void Awake()
    {
        PC.objMemoryController = this;
        enabled = false;
        AlertMemoryLimitReached = false;
    }

	void Update ()
	{
		if (PC.objMontage != null && !PC.objMontage.IsLoadingObjects)
		{
			if (MemoryLimitReached && !AlertMemoryLimitReached)
			{
				AlertMemoryLimitReached = true;
			}
		}
	}

	public bool MemoryLimitReached
	{
		set
		{
            _memoryLimitReached = value;
            if (!value) AlertMemoryLimitReached = false;
        }

        get
        {
            return _memoryLimitReached;
        }
	}
	
 	public void receivedMemoryWarning () {
        Debug.Log("MemoryController.receivedMemoryWarning");
        Zalnorel.Tools.DbgTools.Log("MemoryController", "receivedMemoryWarning");
        StartCoroutine(ClearMemory());
	}

	/// <summary>
	/// Static coroutine. With resetMemoryState set, it relies on PC.objMemoryController, which
	/// Awake assigns.
	/// </summary>
	public static IEnumerator ClearMemory(bool waitBeforeCleaning = false, bool resetMemoryState = false) {
		if (waitBeforeCleaning)
            yield return new WaitForSeconds (0.5f);

        Resources.UnloadUnusedAssets ();
        System.GC.Collect ();

		if (waitBeforeCleaning)
            yield return new WaitForSeconds (0.5f);

		if(resetMemoryState)
			PC.objMemoryController.MemoryLimitReached = false;
	}

}
