// Stand-in for the iTween tween library: only the camera fade. Nothing is drawn; the fade holds the
// amount last sent to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static float cameraFadeAmount { get; internal set; }

	/// <summary>A Hashtable from key, value, key, value ...</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>The fade is drawn by nothing here, so there is nothing to add.</summary>
	public static void CameraFadeAdd ()
	{
	}

	public static void CameraFadeTo (Hashtable args)
	{
		cameraFadeAmount = Convert.ToSingle (args["amount"]);
		Debug.Log ("Camera fade to " + cameraFadeAmount + " over " + args["time"] + " s");
	}
}
