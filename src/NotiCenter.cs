/*
 * A static event hub: listeners are grouped by an integer level and then by event name, each name
 * holding a multicast CallBack. eLvList keeps the known levels sorted from highest to lowest, so
 * DispatchEvent without a level calls higher levels first. Level 0 is always in eLvList and is
 * never dropped by RemoveEventListener(int).
 */
using cn.sharesdk.unity3d;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Object = UnityEngine.Object;

public class NotiCenter

{
	private static Dictionary<int, Dictionary<string, CallBack>> mEventListerners = new Dictionary<int, Dictionary<string, CallBack>>();

	private static List<int> eLvList = new List<int> { 0 };


	public static CallBack AddEventListener(string ncEvent, CallBack cb, int eLv = 0)
	{
		// Negative levels are ignored, yet cb is still returned.
		if (eLv >= 0)
		{
			if (!eLvList.Contains(eLv))
			{
				eLvList.Add(eLv);

				// Sorts descending, so levels 0, 5, 2 become 5, 2, 0.
				eLvList.Sort(new Comparison<int>((a, b) =>
				{
					return b - a;
				}));
			}

			String type = ncEvent;//可以扩展
			if (!mEventListerners.ContainsKey(eLv))
			{
				mEventListerners[eLv] = new Dictionary<string, CallBack>();
			}
			if (!mEventListerners[eLv].ContainsKey(type))
			{
				mEventListerners[eLv][type] = null;
			}
			// Adding the same callback twice makes it run twice per dispatch.
			mEventListerners[eLv][type] += cb;
		}
		return cb;
	}

	public static void RemoveEventListener(string ncEvent, CallBack cb, int eLv)
	{
		String type = ncEvent;//可以扩展

		if (mEventListerners.ContainsKey(eLv) && mEventListerners[eLv].ContainsKey(type))
		{
			if (mEventListerners[eLv][type] != null)
			{
				mEventListerners[eLv][type] -= cb;
			}

			// When the last handler goes the name is dropped, and a level above 0 that becomes
			// empty is removed too.
			if (mEventListerners[eLv][type] == null)
			{
				mEventListerners[eLv].Remove(type);
				if (mEventListerners[eLv].Count == 0)
				{
					RemoveEventListener(eLv);
				}
			}
		}
	}

	public static void RemoveEventListener(string type,CallBack cb)
	{
		foreach (int eLv in eLvList.ToArray())
		{

			RemoveEventListener(type, cb, eLv);
		}
	}

	public static void RemoveEventListener(int eLv)
	{
		if (eLv > 0 && mEventListerners.ContainsKey(eLv))
		{
			mEventListerners.Remove(eLv);
			eLvList.Remove(eLv);
		}
	}

	public static void RemoveEventListener(string ncEvent)
	{
		String type = ncEvent;//可以扩展

		foreach (int eLv in eLvList.ToArray())
		{
			if (mEventListerners.ContainsKey(eLv) && mEventListerners[eLv].ContainsKey(type))
			{
				mEventListerners[eLv].Remove(type);
				if (mEventListerners[eLv].Count == 0)
				{
					RemoveEventListener(eLv);
				}
			}
		}
	}

	public static void RemoveAllEventListener()
	{
        
			// Level 0 is put back afterwards so eLvList never ends empty.
			mEventListerners.Clear();
        
        eLvList.Clear();
		eLvList.Add(0);
	}

	public static void DispatchEvent(string type, LitJson.JsonData data)
	{
		foreach (int eLv in eLvList.ToArray())
		{
			DispatchEvent(type, eLv, data);
		}

	}

	public static void DispatchEvent(string type, int eLv, LitJson.JsonData data)
	{

		if (!mEventListerners.ContainsKey(eLv))
		{
			return;
		}

		Dictionary<string, CallBack> levelListeners = mEventListerners[eLv];

		if (!levelListeners.ContainsKey(type))
		{
			return;
		}

		if (levelListeners[type] == null)
		{
			return;
		}

		// The invocation list is a snapshot, so handlers added or removed during dispatch do not
		// change which handlers this round calls.
		Delegate[] dArr = levelListeners[type].GetInvocationList();
		for (int i = 0; i < dArr.Length; i++)
		{
			CallBack cb = dArr[i] as CallBack;
			if (cb != null)
			{
				cb(data);
			}
		}
	}
}
