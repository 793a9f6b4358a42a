// Stands in for the ad service: no ads are shown; it keeps and prints which slots are showing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdService
{
	public enum Slot { Banner, StartLevel, PostAdUpsell }

	static AdService instance;

	public readonly HashSet<Slot> showing = new HashSet<Slot>();

	public static AdService Instance()
	{
		return instance ?? (instance = new AdService());
	}

	public void ShowAd(Slot slot)
	{
		if (showing.Add(slot)) Console.WriteLine("ad shows " + slot);
	}

	public void HideAd(Slot slot)
	{
		if (showing.Remove(slot)) Console.WriteLine("ad hidden " + slot);
	}

	public void CacheAd(Slot slot)
	{
		Console.WriteLine("ad cached " + slot);
	}

	/// <summary>Opens the store page.</summary>
	public void GotoFallbackLink()
	{
		Application.OpenURL("http://localhost/store");
	}
}
