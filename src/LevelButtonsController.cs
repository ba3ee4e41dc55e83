/*
 * Slides one room's panel of level buttons in while LevelMap.roomPtr equals room_ptr, and out
 * again otherwise. Clicks on the open panel load a level by button name, return to the map, or
 * reset all five of the room's levels.
 */
using UnityEngine;

public class LevelButtonsController : MonoBehaviour 
{
    public static Vector3           velocity = Vector3.one;
    
    private bool                    opened = false;

    public Camera                   camera;

    private Vector3                 VisiblePos = new Vector3(1800, 520, -100);

    private Vector3                 INVisiblePos = new Vector3(3200, 520, -100);
    
    public int                      room_ptr = -1;
    
    void Awake()
    {
        // When a camera is assigned, the scene position becomes the visible target. Every panel
        // then starts at the hidden position.
        if (camera != null)
            VisiblePos = gameObject.transform.localPosition;

        gameObject.transform.localPosition = INVisiblePos;
    }

    void FixedUpdate()
    {
        if (LevelMap.roomPtr == room_ptr)
        {
            opened = true;
            // Each step moves one tenth of the remaining distance. From x 3200 toward 1800: 3060,
            // then 2934, and so on, slowing as it nears the target. The open panel sits at z -200
            // and the closed one at -100.
            gameObject.transform.localPosition = new Vector3
            (
                gameObject.transform.localPosition.x + (VisiblePos.x - gameObject.transform.localPosition.x) / 10,
                gameObject.transform.localPosition.y + (VisiblePos.y - gameObject.transform.localPosition.y) / 10,
				-200);
            
            // Children are activated while the panel is open; the closing branch does not
            // deactivate them.
            setAllChildrenActive(true);
        }
        else
        {
            opened = false;
            gameObject.transform.localPosition = new Vector3
            (
                gameObject.transform.localPosition.x + (INVisiblePos.x - gameObject.transform.localPosition.x) / 10,
                gameObject.transform.localPosition.y + (INVisiblePos.y - gameObject.transform.localPosition.y) / 10,
				-100);
        }
    }

    void setAllChildrenActive(bool val)
    {
        for(int i = 0; i < gameObject.transform.GetChildCount(); ++i)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(val);
        }
    }
    
    void Clicked(tk2dUIItem clickedUIItem)
    {
        // Clicks are ignored unless this panel is the open one.
        if ( opened == true )
        {
            if ( clickedUIItem.gameObject.name != "return" && clickedUIItem.gameObject.name != "reset" )
            {
                // Any other button name must be a level id; int.Parse throws on a name that isn't
                // a number.
                int id = int.Parse(clickedUIItem.gameObject.name);
                // Completion -1 blocks loading, except in the editor. After loading, the map
                // camera's y position is stored.
                if ( LevelHandler.getHandler().getLevelData(id, WELSARIOLevelLoader.COMPLETETION) != -1 || Application.isEditor)
                {
                    LevelHandler.getHandler().loadLevel( id, LevelHandler.RESTART_LOAD );
					Camera2D.lastMapCameraY = Camera2D.lastCamera.gameObject.transform.localPosition.y;
                }
            }
            else if ( clickedUIItem.gameObject.name == "return")
            {
                ZoomerScript.zoomOn(null, 0f);
                // Setting -1 matches no panel's room_ptr, so every panel slides out.
                LevelMap.roomPtr = -1;
            }
            else if ( clickedUIItem.gameObject.name == "reset")
            {
				// Room n owns levels 5n-4 to 5n; for example, room 3 resets levels 11 to 15.
				LevelHandler.getHandler().fullResetLevelData( room_ptr * 5 - 4 );
				LevelHandler.getHandler().fullResetLevelData( room_ptr * 5 - 3 );
				LevelHandler.getHandler().fullResetLevelData( room_ptr * 5 - 2 );
				LevelHandler.getHandler().fullResetLevelData( room_ptr * 5 - 1 );
				LevelHandler.getHandler().fullResetLevelData( room_ptr * 5 );
            }
        }
    }
}
