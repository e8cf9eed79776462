/*
 * Types msgHolder into the attached TextMesh after start_after_time. StartNow clears the text,
 * then assignValues appends one character every delay seconds until the last index and stops
 * repeating.
 */
using UnityEngine;

public class TypeWr : MonoBehaviour {

    public GameObject myParent;

    public string msgHolder;
    public float delay;

    private int index;
    public float start_after_time;

    // Use this for initialization
    void Start () {

        Invoke("StartNow", start_after_time);

    }

    void StartNow()
    {
        GetComponent<TextMesh>().text = string.Empty;
        InvokeRepeating("assignValues", delay, delay);
    }
	
	void assignValues () {
		
        // A space is written twice: once here and again by the line below.
        if(msgHolder[index] == ' ')
        {
            GetComponent<TextMesh>().text += " ";
        }
        GetComponent<TextMesh>().text += msgHolder[index];

        if(index < msgHolder.Length - 1)
        {
            index++;
        }
        else
        {
            CancelInvoke("assignValues");
            StopTypeWriterSound();
        }
    }

    void StopTypeWriterSound()
    {

    }
}
