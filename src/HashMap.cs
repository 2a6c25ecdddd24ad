using System.Collections.Generic;

/**
 * A wrapper to mimic the put and get methods in Java.
 */
public class HashMap<TKey, TValue> : Dictionary<TKey, TValue>
{

    // zero-arg contructor 
    public HashMap() : base() { }

    // get(TKey) wrapper to mimic Java
    public TValue get(TKey key) { return this[key]; }

    // put(TKey, TValue) wrapper to mimic Java
    public void put(TKey pKey, TValue pValue)
    {
        // Overwrites an existing key, where Add would throw on a duplicate.
        if (ContainsKey(pKey))
            this[pKey] = pValue;
        else Add(pKey, pValue);
    }

    // keySet method to simulate HashSet usage with HashMap
    // returns Dictionary.KeyCollection
    public Dictionary<TKey, TValue>.KeyCollection keySet()
    {
        // The returned keys are a live view of this map, not a copy.
        return this.Keys;
    }
}
