/*
 * Counts checkpoint events for the current level, shows the matching objects from mg_checkPoint by
 * number, and unlocks a checkpoint achievement once the count reaches 36. Other scripts reach the
 * enabled instance through the static reference. Once StaticVariables marks the level failed or
 * complete, calls change nothing.
 */
using UnityEngine;

public class CheckPointManager : MonoBehaviour {
    
    public static CheckPointManager mscript_chckpnt;
    public GameObject[] mg_checkPoint;
    /// <summary>
    /// Counts accepted CheckPointControl calls rather than distinct checkpoints, so repeating a
    /// number still increments it.
    /// </summary>
    private int mi_chkpointCount;    
    
	private void OnEnable() 
    {
        if(mscript_chckpnt == null)
        {
            mscript_chckpnt = this;
        }
        
                
        // On the first enable this runs before Start, which then sets the counter back to zero, so
        // this call goes uncounted; on later re-enables Start does not run again and the call does
        // count.
        CheckPointControl(1);
		
    }
	
	private void OnDisable()
    {
        if(mscript_chckpnt != null)
        {
            mscript_chckpnt = null;
        }
    }
    
    // Use this for initialization
	void Start () 
    {
        mi_chkpointCount = 0;
    }
    
    // Update is called once per frame
	void Update () 
    {	
       
    }
        
    public void CheckPointControl(int checkpointNumber)
    {
        if(!StaticVariables.sv_levelFailed && !StaticVariables.sv_levelComplete)
        {
            mi_chkpointCount++;
            // The stored value of 36 also serves as a one-time marker: once it is written, later
            // counts of 36 or more skip the unlock.
            if(mi_chkpointCount >= 36)
            {
    			if(PlayerPrefs.GetInt(GameSaveData.prefs_chckPoint) != 36)
    			{
    				PlayerPrefs.SetInt(GameSaveData.prefs_chckPoint,36);
    				print("CheckPoint collector");
    				IntegerPGS.Instance.UnlockAchievement(IntegerPGS.Instance.AchievementIDs[7]);
    			}
            }
        	// Number 1 turns on element 0 and hides elements 1 to 4, restarting the sequence.
        	// Numbers 2 to 18 turn on element number minus one and hide nothing, so earlier
        	// checkpoints stay visible. The array needs at least 18 elements for number 18, and a
        	// number outside 1 to 18 only advances the counter.
        	if(checkpointNumber == 1)
        	{
          		mg_checkPoint[0].SetActive(true);
        		mg_checkPoint[1].SetActive(false);
            	mg_checkPoint[2].SetActive(false);
            	mg_checkPoint[3].SetActive(false);
            	mg_checkPoint[4].SetActive(false);
        	} 
        	else if(checkpointNumber == 2)
        	{
        
        		mg_checkPoint[1].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 3)
        	{
            
        		mg_checkPoint[2].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 4)
        	{
            	mg_checkPoint[3].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 5)
        	{
            
            	mg_checkPoint[4].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 6)
        	{
            
            	mg_checkPoint[5].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 7)
        	{
            
            	mg_checkPoint[6].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 8)
        	{
            
            	mg_checkPoint[7].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 9)
        	{
            
            	mg_checkPoint[8].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 10)
        	{
            
            	mg_checkPoint[9].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 11)
        	{
            
            	mg_checkPoint[10].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 12)
        	{
            
            	mg_checkPoint[11].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 13)
        	{
            
            	mg_checkPoint[12].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 14)
        	{
            
            	mg_checkPoint[13].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 15)
        	{
            
            	mg_checkPoint[14].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 16)
        	{
            
            	mg_checkPoint[15].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 17)
        	{
            
            	mg_checkPoint[16].SetActive(true);
            
        	} 
        	else if(checkpointNumber == 18)
        	{
            
            	mg_checkPoint[17].SetActive(true);
            
        	} 
		}
    }
}
