/*
 * A plain data class, not a MonoBehaviour, holding an id, number, des, color and sprite bytes.
 */
using UnityEngine;

public class testfuwen
{
    public int id;
    public int number { get; set; }
    public string des { get; set; }
    public string color { get; set; }
    public byte[] sprite { get; set; }
}
