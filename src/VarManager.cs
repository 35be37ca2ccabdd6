/*
 * Central name-keyed store of VarData objects that survives scene loads. Typed Get, Set and
 * AddToVar look a name up and cast it to VarData<T>, so a wrong T behaves like an unknown name.
 * The Generic variants read the registered type first and convert the boxed argument to it. Reset
 * restores initial values through each var's setter, so every reset var also raises a change
 * event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class VarManager : Singleton<VarManager>
{
	private Hashtable	_vars = new Hashtable();
	
	private void Start()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// A name already present is left untouched, so the first registration wins.
	/// </summary>
	public void RegisterVar<T>(VarData<T> varData)
	{
		if(!_vars.ContainsKey(varData.varName))
		{
			_vars.Add(varData.varName, varData);
		}
	}

	public T GetVar<T>( string varName )
	{
		// The Hashtable indexer gives null for a missing key, and the as-cast gives null for a var
		// of another T, so both cases fall through to the checks below.
		VarData<T> varData = _vars[varName] as VarData<T>;
		if (varData != null)
		{
			return varData.val;
		}

		// warn dev - if this var IS registered, then 
		if (_vars.ContainsKey(varName))
		{
			throw new UnityException("VarManager.GetVar: Likely wrong var type requested for var: " + varName);
		}
		throw new UnityException("VarManager.GetVar: Unknown var name: " + varName);
	}
	
	public object GetVarGeneric( string varName )
	{
		Type type = GetType(varName);
		if ( type == typeof( int ) )
		{
			return GetVar<int>( varName );
		}
		if ( type == typeof( float ) )
		{
			return GetVar<float>( varName );
		}
		if ( type == typeof( bool ) )
		{
			return GetVar<bool>( varName );
		}
		if ( type == typeof( string ) )
		{
			return GetVar<string>( varName );
		}
		// Unknown names and types other than these four yield null.
		return null;
	}
	
	public void SetVar<T>( string varName, T val )
	{
		// As in GetVar, a type mismatch also lands in the warning branch, whose message only
		// speaks of an unknown name.
		VarData<T> varData = _vars[varName] as VarData<T>;
		if (varData != null)
		{
			varData.val = val;
		}
		else
		{
			Debug.LogWarning("VarManager.SetVar: Unknown var name: " + varName );
		}
	}
	
	public void SetVarGeneric( string varName, object val )
	{
		Type type = GetType(varName);
		if ( type == typeof( int ) )
		{
			SetVar<int>( varName, Convert.ToInt32( val ) );
		}
		else if ( type == typeof( float ) )
		{
			SetVar<float>( varName, Convert.ToSingle( val ) );
		}
		else if ( type == typeof( bool ) )
		{
			SetVar<bool>( varName, Convert.ToBoolean( val ) );
		}
		else if ( type == typeof( string ) )
		{
			SetVar<string>( varName, Convert.ToString( val ) );
		}
	}

	public void AddToVar<T>( string varName, T diff )
	{
		VarData<T> varData = _vars[varName] as VarData<T>;
		if (varData != null)
		{
			varData.AddToVar<T>(diff);
		}
		else
		{
			Debug.LogWarning("VarManager.AddToVar: Unknown var name: " + varName );
		}
	}
	
	public void AddToVarGeneric( string varName, object val )
	{
		Type type = GetType(varName);
		if ( type == typeof( int ) )
		{
			AddToVar<int>( varName, Convert.ToInt32( val ) );
		}
		else if ( type == typeof( float ) )
		{
			AddToVar<float>( varName, Convert.ToSingle( val ) );
		}
		else if ( type == typeof( bool ) )
		{
			// A bool or string var is accepted here, but VarData.AddToVar changes only int and
			// float, so these calls leave the value as it was.
			AddToVar<bool>( varName, Convert.ToBoolean( val ) );
		}
		else if ( type == typeof( string ) )
		{
			AddToVar<string>( varName, Convert.ToString( val ) );
		}
	}

	public Type GetType( string varName )
	{
		VarData varData = _vars[varName] as VarData;
		if (varData != null)
		{
			return varData.type;
		}
		Debug.LogWarning("VarManager.GetType: Unknown var name: " + varName );
		return null;
	}

	public string GetVarString( string varName )
	{
		// There is no null check here: an unregistered name throws NullReferenceException, as it
		// does in GetVarFloat.
		VarData varData = _vars[varName] as VarData;
		return varData.ToString();
	}

	public float GetVarFloat( string varName )
	{
		VarData varData = _vars[varName] as VarData;
		if (varData.type == typeof(int))
		{
			return (float)GetVar<int>(varName);
		}
		if (varData.type == typeof(float))
		{
			return GetVar<float>(varName);
		}
		// Registered vars of any other type read as 0.
		return 0f;
	}

	public bool HasVar(string varName)
	{
		return _vars[varName] != null;
	}

	public void ResetVar(string varName)
	{
		VarData varData = _vars[varName] as VarData;
		if (varData != null)
		{
			varData.Reset();
		}
		else
		{
			Debug.LogWarning("VarManager.ResetVar: Unknown var name: " + varName );
		}
	}
	
	public void Reset(List<string> excludedVarNames = null)
	{
		foreach (string varName in _vars.Keys)
		{
			if (excludedVarNames == null || !excludedVarNames.Contains(varName))
			{
				ResetVar(varName);
			}
		}
	}

	/// <summary>
	/// Clearing when the store is destroyed drops all vars so nothing is read after shutdown; Unity
	/// sends every OnApplicationQuit first, so quit handlers (the logout report) still read them.
	/// </summary>
	public void OnDestroy()
	{
		_vars.Clear();
	}
}
