/*
 * Typed game variables that keep their value lightly scrambled and announce every assignment
 * through EventManager. VarData carries the name and runtime type so untyped callers can dispatch
 * on it, VarData<T> does the storage, and VarDataInt is shorthand for an int var.
 */
using System;

public class VarData
{
	private readonly Type	_type;
	public string			varName;
	
	protected VarData( string varNameIn, Type typeIn)
	{
		varName = varNameIn;
		_type = typeIn;
	}
	
	public Type type { get { return _type; } }
	
	public override string ToString()
	{
		return string.Empty;
	}
	
	public virtual void Reset()
	{}
}

public class VarDataInt : VarData<int>
{
	public VarDataInt( string varNameIn, int initialValueIn = 0) : base(varNameIn, initialValueIn)
	{}
}

public class VarData<T> : VarData
{
	public T	initialValue;

	private T	_val;
	private float	_dec;
	
	private T	_previousVal;
	private float	_previousDec;
	
	public VarData( string varNameIn, T initialValueIn) : base(varNameIn, typeof(T))
	{
		initialValue = initialValueIn;
		// The constructor encodes directly instead of using the val setter, so creating a var
		// raises no event.
		encrypt(initialValue);
	}
	
	public T val
	{
		get { 
			return decrypt(_val, _dec); 
		}
		set {
			_previousVal = _val;
			_previousDec = _dec;
			encrypt(value);
			
			// broadcast event
			EventManager.Instance.DispatchEvent( new VarEvent<T>(varName, this) );
		}
	}
	
	public T previousVal
	{
		get { 
			return decrypt(_previousVal, _previousDec); 
		}
	}

	public override void Reset()
	{
		val = initialValue;
	}

	public void AddToVar<VAR_T>(VAR_T diff)
	{
		if (type == typeof(int))
		{
			val = (T)(object)((int)(object)val + (int)(object)diff);
		}
		if (type == typeof(float))
		{
			val = (T)(object)((float)(object)val + (float)(object)diff);
		}
	}

	public override string ToString()
	{
		return val.ToString();
	}

	/// <summary>
	/// Ints are XORed with the key. Floats are split into a truncated integer part, which is XORed
	/// and stored in _val, and a plain fraction, which goes to _dec; other types are stored as is.
	/// Example with key 4 and 3.75: 3 ^ 4 = 7 is stored, 0.75 goes to _dec, and decrypt gives (7 ^
	/// 4) + 0.75 = 3.75.
	/// </summary>
	private void encrypt(T inVal)
	{
		if (type == typeof(int))
		{
			_val = (T)(object)((int)(object)inVal ^ key);
		}
		else if (type == typeof(float))
		{
			int integer = (int)(float)(object)inVal;
			_val = (T)(object)(float)(integer ^ key);
			_dec = (float)(object)inVal - integer;
		}
		else
		{
			_val = inVal;
		}
	}

	private T decrypt(T inVal, float dec)
	{
		if (type == typeof(int))
		{
			return (T)(object)((int)(object)inVal ^ key);
		}
		if (type == typeof(float))
		{
			int integer = (int)(float)(object)inVal;
			return (T)(object)((integer ^ key) + dec);
		}
		return inVal;
	}

	/// <summary>
	/// The key is read on every call, so values decode correctly only while varName keeps the
	/// length it had when they were encoded.
	/// </summary>
	private int key { get { return varName.Length; } }
}
