/*
 * On a mouse press over this object, casts a ray from the main camera through the cursor against
 * layer 8 only (mask 256). The hit point, with z set to 0, is passed to
 * GameManager2D.UserClicked_Path.
 */
using UnityEngine;

public class PathClick2D : MonoBehaviour 
{
    public void OnMouseDown()
    {
        int layerMask = ( 1 << 8 );
        RaycastHit hit;

        Ray ray =  Camera.main.ScreenPointToRay( Input.mousePosition );
        if(Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask))
        {
            Vector3 clickedOnPosition       = new Vector3( hit.point.x, hit.point.y, 0 );
            GameManager2D.current.UserClicked_Path (clickedOnPosition, null);
        }
    }
}
