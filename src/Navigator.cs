using UnityEngine;

/// <summary>
/// Keeps the index of the active stop, from 0. A kid sets increase when a stop's third kid is
/// counted, and the next Update moves on to the next stop.
/// </summary>
[System.Serializable]
public class Navigator : MonoBehaviour
{
    public int obj_num;
    public bool increase;

    public virtual void Update()
    {
        if (increase)
        {
            obj_num++;
            increase = false;
        }
    }
}
