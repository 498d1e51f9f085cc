/*
 * Blinks and lip-syncs a large character portrait by swapping sprites on the "BigCharacter"
 * object's children. change_face sets the shared character and expression fields and the base
 * sprites, and Loop runs timers that alternate eye and lip between open and "_close" sprites named
 * from those fields, so change_face must run before Loop.
 */
using System;
using UnityEngine;
using static com.webclap.unityLibraries.LS;

public class FaceAnimation
{	

	/// <summary>
	/// When false, Loop runs only the blink timer and the lip keeps whatever sprite was last set.
	/// </summary>
	public static bool enableLipAnimation=true;

	/// <summary>
	/// Seconds left in next_eye_wait decide when eye_action next toggles eye_open; the first blink
	/// comes after 1 second.
	/// </summary>
	public static bool eye_open = true;
	public static float next_eye_wait = 1f;

	public static bool mouth_open = true;
	public static float next_mouth_wait = 0.2f;
	 
	/// <summary>
	/// Set only by change_face; every sprite name is built as character_expression_part, e.g.
	/// "charlotte_a_eye_close".
	/// </summary>
	public static string expression;
	public static string character;



	public static void Loop(){
		eye_action();
		if(!enableLipAnimation){
			return;
		}
		lip_action();
	}

	public static void change_face(string changeExpression){
		// Only the first two '_'-separated parts are used; "charlotte_smile" gives character
		// "charlotte" and expression "smile", while a string without '_' makes faceData[1] throw.
		string[] faceData=changeExpression.Split(new char[]{'_'});
		character=faceData[0];
		expression=faceData[1];
		// The "charlotte" ear gets "dummy"; any other character's ear is "_fase1" when the saved
		// earOn flag is false and "_fase2" when true.
		if(character=="charlotte"){
			ImageUtils.ChangeSprite( GameScript.GO["BigCharacter"].transform.Find("ear"),"dummy");
			ImageUtils.ChangeSprite( GameScript.GO["BigCharacter"].transform.Find("body"),character +"_body");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("etc"),character +"_"+ expression +"_etc");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"),character +"_"+ expression +"_eye");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"),character +"_"+ expression +"_lip");
		}else{
			if(!Globals.flags["earOn"]){
				ImageUtils.ChangeSprite( GameScript.GO["BigCharacter"].transform.Find("ear"),character +"_fase1");
			}else{
				ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("ear"),character +"_fase2");
			}
			ImageUtils.ChangeSprite( GameScript.GO["BigCharacter"].transform.Find("body"),character +"_body");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("etc"),character +"_"+ expression +"_etc");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"),character +"_"+ expression +"_eye");
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"),character +"_"+ expression +"_lip");
		}
	}

	

	public static void eye_action(){
		next_eye_wait -= Time.deltaTime;
		if(next_eye_wait > 0){
			return;
		}
		// Closed eyes hold 0.1 s; open eyes hold Random.Range(4, 7) / 2, and the int overload
		// excludes 7, so 2, 2.5 or 3 s.
		if(eye_open){
			eye_open = false;
			next_eye_wait = 0.1f;
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"),character +"_"+ expression +"_eye_close");
		}else{
			eye_open = true;
			next_eye_wait =  UnityEngine.Random.Range( 4 , 7 ) / 2f ;
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"),character +"_"+ expression +"_eye");
		}
	}

	
	public static void lip_action(){		
		// While sound channel 0 is silent the open lip is forced each frame without advancing the
		// timer, so flapping resumes with the wait that was left.
		if(! Sound.IsPlayingSE(0)){
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"),character +"_"+ expression +"_lip");
			return;
		}
		next_mouth_wait -= Time.deltaTime;
		if(next_mouth_wait > 0){
			return;
		}	
		// Closed lips last 0.1 s; open lips last 0.1 or 0.2 s, since Random.Range(1, 3) yields 1
		// or 2.
		if(mouth_open){
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"),character +"_"+ expression +"_lip_close");
			mouth_open = false;
			next_mouth_wait = 0.1f;
		}else{
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"),character +"_"+ expression +"_lip");
			mouth_open = true;
			next_mouth_wait = UnityEngine.Random.Range( 1 , 3 ) / 10f;
		}
	}
}
