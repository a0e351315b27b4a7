/*
 * Stores one quiz question and its correct option number behind virtual getters and setters. On
 * Start it links to the GameHandler component on the scene object named GameHandler.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class Quiz : MonoBehaviour {
    public string question;
    public int correctOption;
    public GameHandler gameHandler;
    
    public virtual void Start() {
        // If that object is missing, gameHandler keeps its Inspector value and only a log line is
        // written.
        if(GameObject.Find("GameHandler")) gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        else Debug.Log("Quiz.cs could not find GameHandler");
    }
    
    public virtual void setQuestion(string q) {
        question = q;
        return;
    }
    
    public virtual string getQuestion() {
        return question;
    }
    
    public virtual void setCorrectOption(int c) {
        correctOption = c;
        return;
    }
    
    public virtual int getCorrectOption() {
        return correctOption;
    }
}
