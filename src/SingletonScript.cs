using System;
using UnityEngine;

public class SingletonScript : Script {
	public bool Master = false;

	protected static DictionaryFixed<Type, SingletonScript> singletons = new DictionaryFixed<Type,SingletonScript>();
	
	protected bool RegisterSingleton()
	{
		// A repeat call returns false without registering again.
		if( Master) return false; // ok, we are the master :D
		if(singletons.ContainsKey(this.GetType( )))
		{
			// Destroys the whole duplicate object of the same runtime type.
			Destroy(gameObject);
			return false;
		}
		Master = true;
		singletons [GetType()] = this;
		// this is global!
		DontDestroyOnLoad(gameObject);
		// It really should be unparented!!
		transform.parent = null;
		return true;
	}
	
	// Some singleton needs some manual init
	protected virtual void ManualInit ()
	{
	}
}
