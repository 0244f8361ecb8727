/*
 * Makes a deep copy of an object by reflection. A new instance of the given type is created, and
 * each instance field that GetFields returns is read from the source and written to the copy.
 * Reference-typed values that have a Clone method are copied through it. Dictionary, HashSet and
 * List fields are rebuilt element by element, and other objects are copied by calling Clone on
 * them recursively. Value types, enums and null values are assigned as they are.
 */
using System.Reflection;
using UnityEngine;
using System;

public static class Cloner {
	public static T Clone<T>(T source) {
		// The runtime type of source is used, so a derived object passed as a base T is copied as
		// the derived type, and the result is cast back to T.
		System.Object answer = Clone (source, source.GetType());
		return (T)answer;
	}
	
	public static System.Object Clone(System.Object source, Type sourceType) {
		// Activator.CreateInstance needs a parameterless constructor on sourceType. The fields are
		// then overwritten one by one, so any values the constructor set are replaced by the
		// source's.
		System.Object destination = Activator.CreateInstance(sourceType);
		
		FieldInfo[] fieldArray = source.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
		int k = 0, l = fieldArray.Length;
		
		while (k < l) {
			FieldInfo field = fieldArray[k++];
			Type fieldType = field.FieldType;
			System.Object fieldValue = field.GetValue(source);
			
			// because this method is static, not extension method we cannot receive target argument's instance
			// so we call Clone method as if it's static method. This is necessary because we work with pure System.Object.
			if (fieldType.IsClass || fieldType.IsInterface) {
				if (!fieldType.IsEnum && fieldValue != null) {
					// A Clone method found here takes priority over the collection and recursive
					// paths below.
					MethodInfo clone = fieldType.GetMethod("Clone", ~BindingFlags.Static);
					
					if (clone != null) {
						// i'm sorry for this code :( but this is quite limitation of C# (no duck-typing or typing (optional-dynamic)), 
						// but we could optimize operation if we move Clone method to structure implementing common interface
						System.Object fieldCloned = null;
						
						try {
							fieldCloned = clone.Invoke(fieldValue, null);
						} catch (Exception x) {
							// On failure the error is only logged and fieldCloned stays null, so
							// the copy gets null for this field rather than the source value.
							Debug.LogError(string.Format("Error while cloning type {0}::{1} ({2})", source.GetType().Name, fieldType.Name, x));
						}
						
						field.SetValue(destination, fieldCloned);
					} else {
						// Types are matched by generic name only, so any type named Dictionary`2
						// takes this path. Keys are reused, and values are cloned when their type
						// has a Clone method.
						if (fieldType.Name == "Dictionary`2") {
							var keys = fieldType.GetMethod("get_Keys").Invoke(fieldValue, null);
							
							Type keysType = keys.GetType();
							var kEnumerator = keysType.GetMethod("GetEnumerator").Invoke(keys, null);
							Type kEnumeratorType = kEnumerator.GetType();
							
							System.Object dictCloned = Activator.CreateInstance(fieldType);
							
							while ((bool)kEnumeratorType.GetMethod("MoveNext").Invoke(kEnumerator, null)) {
								System.Object kCurrent = kEnumeratorType.GetMethod("get_Current").Invoke(kEnumerator, null);
								System.Object value = fieldType.GetMethod("get_Item").Invoke(fieldValue, new [] { kCurrent });
								
								if (value != null) {
									MethodInfo valueClone = value.GetType().GetMethod("Clone");
									if (valueClone != null) {
										try {
											value = valueClone.Invoke(value, null);
										} catch (Exception x) {
											// Unlike the direct Clone path above, a failing value
											// clone aborts the whole copy instead of leaving a
											// null.
											throw new Exception(string.Format("Error while cloning type {0}::{1} ({2})", source.GetType().Name, fieldType.Name, x));
										}
									}
								}
								fieldType.GetMethod("Add").Invoke(dictCloned, new [] { kCurrent, value });
							}
							
							field.SetValue(destination, dictCloned);
						} else if (fieldType.Name == "HashSet`1") {
							var enumerator = fieldType.GetMethod("GetEnumerator").Invoke(fieldValue, null);
							Type enumeratorType = enumerator.GetType();
							
							System.Object setCloned = Activator.CreateInstance(fieldType);
							
							while ((bool)enumeratorType.GetMethod("MoveNext").Invoke(enumerator, null)) {
								System.Object current =  enumeratorType.GetMethod("get_Current").Invoke(enumerator, null);
								// Set items are added as they are, without cloning, so both sets
								// hold the same item objects.
								fieldType.GetMethod("Add").Invoke(setCloned, new [] { current });
							}
							
							field.SetValue(destination, setCloned);
						} else if (fieldType.Name == "List`1") {
							// Count is read once before the loop. Items are fetched by index and
							// cloned the same way as dictionary values.
							var count = fieldType.GetMethod("get_Count").Invoke(fieldValue, null);
							
							System.Object listCloned = Activator.CreateInstance(fieldType);
							
							for (int j = 0; j < (int)count; j++) {
								System.Object current	= fieldType.GetMethod("get_Item").Invoke(fieldValue, new object[] { j });
								
								if (current != null) {
									MethodInfo itemClone = current.GetType().GetMethod("Clone");
									if (itemClone != null) {
										try {
											current = itemClone.Invoke(current, null);
										} catch (Exception x) {
											throw new Exception(string.Format("Error while cloning type {0}::{1} ({2})", source.GetType().Name, fieldType.Name, x));
										}
									}
								}
								fieldType.GetMethod("Add").Invoke(listCloned, new [] { current });
							}
							
							field.SetValue(destination, listCloned);
						}  else {
							// Recursion uses the value's runtime type, so a field holding a
							// subclass is copied as that subclass.
							System.Object clonedField = Clone(fieldValue, fieldValue.GetType());
							field.SetValue(destination, clonedField);
						}
					}
				} else {
					field.SetValue(destination, fieldValue);
				}
			} else {
				// Value types arrive as boxed copies, so a struct's own reference fields still
				// point to the source's objects.
				field.SetValue(destination, fieldValue);
			}
		}
		
		return destination;
	}
}
