using UnityEngine;

[ExecuteInEditMode]
public class FollowWorldTarget : MonoBehaviour {
	public Transform target ;
	/// <summary>
	/// Records whether the children are switched off, so they are toggled only when the target's
	/// active state changes, not every frame.
	/// </summary>
	bool hidden = false ;
	void  LateUpdate (){
		if (target!=null) {
			if(target.gameObject.activeInHierarchy){
				if(hidden){
					NGUITools.SetActiveChildren(this.gameObject,true);
					hidden = false;
				}
				// Projects the target through the main camera to screen space, then back into
				// world space through the GUI camera.
				this.transform.position = GuiBase.GuiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target.position));
			}else if(!hidden){
				hidden = true;
				NGUITools.SetActiveChildren(this.gameObject,false);
			}
		}
	}
	
	public void Close(){
		NGUITools.SetActive(this.gameObject,false);
	}
}
