using System;
#if UNITY_EDITOR
#else
#endif

using UnityEngine;

public interface ISharedStorage
{	
	int count { get; }
	bool HasKey( string key );
	string GetKeyAtIndex( int index );
	void SetInt( string key, int value );
	int GetInt( string key );
	void Synchronise();
}

public class SharedStorageDummy : ISharedStorage
{
	public SharedStorageDummy() {}
	
	public int count { get { return 0; } }
	public bool HasKey( string key ) { return false; }
	public string GetKeyAtIndex( int index ) { return String.Empty; }
	public void SetInt( string key, int value ) { }
	public int GetInt( string key ) { return 0; }
	public void Synchronise() { }
}
