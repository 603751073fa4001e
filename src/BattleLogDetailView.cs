/*
 * Holds references for listing log files as buttons and for showing a log's detail text.
 */
using UnityEngine;
using UnityEngine.UI;
public class BattleLogDetailView : MonoBehaviour {

    public GameObject ButtonShowFile;
    public Transform ButtonShowFileParent;
    public Text ShowLogDetail;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the loop still visits every child while they
    /// are being removed.
    /// </summary>
    private void DeleteAllChild()
    {
        foreach (Transform child in ButtonShowFileParent.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void ShowAllFile()
    {
        
    }

    public void ShowFileDetail()
    {
        
    }
}
