/*
 * Contract for objects that write and read their own saved state.
 */
using UnityEngine;

public interface ISaveable
{
    void WriteObjectState();
    void ReadObjectState();
}
