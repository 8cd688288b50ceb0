/*
 * Gives press feedback on three GUITexture buttons in an 800x480 virtual space. Each OnGUI call
 * prints debug labels for btnNorm's pixel inset, its screen rect and the pointer position.
 * Pressing or dragging over a button sets its alpha to 45. Releasing over it, or dragging off it,
 * sets the alpha back to 128.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {
    public GUITexture btnNorm;
    public GUITexture btnCheck;
    public GUITexture btnTime;
    void Awake(){
        Screen.SetResolution(800,480,true);
    }
    void OnGUI() {
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1));

        Vector2 currentpos          = Event.current.mousePosition;
        // GUI positions grow downward, while GUITexture screen rects use a bottom-left origin, so
        // y is flipped against the 480 height; for example, y 100 becomes 380.
        currentpos.y                = 480f - currentpos.y;
        GUI.Label(new Rect(0,0,800,50),"PixelInset: "+btnNorm.pixelInset.ToString());
        GUI.Label(new Rect(0,20,800,50),"GetScreenRect: "+btnNorm.GetScreenRect().ToString());
        GUI.Label(new Rect(0,40,800,50),"CurrentPos: "+currentpos.ToString());
        // Each button is tested on its own, so overlapping buttons all change on the same event.
        if(Event.current.type == EventType.MouseDown){
            if(btnNorm.GetScreenRect().Contains(currentpos)){
                btnNorm.color = new Color32(128,128,128,45);
            }
            if(btnCheck.GetScreenRect().Contains(currentpos)){
                btnCheck.color = new Color32(128,128,128,45);
            }
            if(btnTime.GetScreenRect().Contains(currentpos)){
                btnTime.color = new Color32(128,128,128,45);
            }
        }
        else if(Event.current.type == EventType.MouseUp){
            // Release restores only the buttons still under the pointer. A button pressed and then
            // released elsewhere keeps alpha 45 unless a drag moved off it first.
            if(btnNorm.GetScreenRect().Contains(currentpos)){
                btnNorm.color = new Color32(128,128,128,128);
            }
            if(btnCheck.GetScreenRect().Contains(currentpos)){
                btnCheck.color = new Color32(128,128,128,128);
            }
            if(btnTime.GetScreenRect().Contains(currentpos)){
                btnTime.color = new Color32(128,128,128,128);
            }
        }
        else if(Event.current.type == EventType.MouseDrag){
            // A drag re-checks every button, so each one looks pressed only while the pointer is
            // over it.
            if(btnNorm.GetScreenRect().Contains(currentpos)){
                btnNorm.color = new Color32(128,128,128,45);
            }
            else{
                btnNorm.color = new Color32(128,128,128,128);
            }

            if(btnCheck.GetScreenRect().Contains(currentpos)){
                btnCheck.color = new Color32(128,128,128,45);
            }
            else{
                btnCheck.color = new Color32(128,128,128,128);
            }

            if(btnTime.GetScreenRect().Contains(currentpos)){
                btnTime.color = new Color32(128,128,128,45);
            }
            else{
                btnTime.color = new Color32(128,128,128,128);
            }
        }
    }
}
