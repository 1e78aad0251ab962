/*
 * Holds the mission list edited in the inspector and copies one entry out for MissionManager.
 */
using UnityEngine;

public class Tasks : MonoBehaviour {
    [Header("MissionEditor")]
    public Tsk[] tsk = new Tsk[3];

    [System.Serializable]
    public class Tsk {
        [Header("Tasks")]
        public TaskType._type _task1;
        public TaskType._type _task2;

        public int max1;
        public int max2;

        [Header("Bonus")]
        public PrizeType._type _bonus1;
        public PrizeType._type _bonus2;
        public PrizeType._type _bonus3;

        public int count1;
        public int count2;
        public int count3;

    }
    
    /// <summary>
    /// id must be from 0 to tsk.Length − 1; MissionManager never calls this once its index equals
    /// the length.
    /// </summary>
    public void GetMission(int id,out TaskType._type task1, out TaskType._type task2, out int  max1, out int  max2, out PrizeType._type bonus1, out PrizeType._type bonus2, out PrizeType._type bonus3, out int count1, out int count2, out int count3) {
        task1 = tsk[id]._task1;
        task2 = tsk[id]._task2;
        
        bonus1 = tsk[id]._bonus1;
        bonus2 = tsk[id]._bonus2;
        bonus3 = tsk[id]._bonus3;

        max1 = tsk[id].max1;
        max2 = tsk[id].max2;

        count1 = tsk[id].count1;
        count2 = tsk[id].count2;
        count3 = tsk[id].count3;
    }
}
