using UnityEngine;
public class RunningMissionBook : MonoBehaviour {//sets the position and state of the mission book on the desk
public bool open=false;//stores state of book opening
public bool away=false;//stores whether or not the book is put to the side
public void  RunningMission (){
  if (open){//if the book is open, close it for cutscenes
   animation.Play("close");
   open = false;
  }
}
/// <summary>
/// Any name other than "pagesLeft" closes an open book, so looking at the desk closes it and also
/// brings it back if it was away.
/// </summary>
public void  LookingAt (string objName){//dynamically sets the book's state of opening and away status based on what the player is looking at
if (objName == "pagesLeft"){//if looking at inventory button, open mission book
 if (!open)
  OpenMainBook();
}
 else if (open)
  CloseMainBook();//if not looking at inventory button, close the mission book

if (objName == "Desk"){
 if (away)
  MoveMainBookBack();//move the mission book back to being in the middle of the desk if the player is looking at the desk after having moved the book away
}
}
public void  OpenMainBook (){//open mission book and do any necessary broadcast messages to the player's progress log for adding messages
// Sent before opening so children can update the progress log with the saved game state.
gameObject.BroadcastMessage("AGameIsSaved",INIT.savedGame);
open = true;
animation.Play("open");
}
public void  CloseMainBook (){//close mission book and do nothing extra
open = false;
animation.Play("close");
}
public void  MoveMainBookAway (){//move mission book away to the right side of the desk
away = true;
// Only sets the away flag; LookingAt("Desk") is what brings it back.
animation.Play("MoveMainBookAway");//relative to parent
}
public void  MoveMainBookBack (){//put the mission book back to the center of the desk
away = false;
animation.Play("MoveMainBookBack");
}
}
