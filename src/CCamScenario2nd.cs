/*
 * Moves the camera object along a route of points and fades out at the end. Start picks the route
 * for the selected stage's regen ID, places the object at the first point and starts DoRotOpen.
 * About every 0.01 s, DoRotOpen turns toward the current point and moves toward it. The speed
 * comes from that point's CCamScenarioSeq.Duration. Near a point, it moves on to the next one;
 * after the last point, it fades out and stops.
 */
using UnityEngine;
using System.Collections;

public class CCamScenario2nd : CCamScenarioBase
{
    protected override void Start()
    {
        base.Start();

        // The regen ID selects which child of PointBase's first child holds the route, so it must
        // be a valid child index.
        int regenID = Server.DataTable.Stage[MasterData.LobbySelectStageNum].MapRegenID;

        CurrentTr = PointBase.GetChild(0).GetChild(regenID);
        // RootMax is the number of route points, and RootIndex counts up to it.
        RootMax = CurrentTr.childCount;

        Vector3 pos = PointBase.GetChild(0).GetChild(regenID).GetChild(0).position;
        MyTransform.position = new Vector3(pos.x, 0.37f, pos.z);
        // Start facing is taken from the route's first point.
        MyTransform.rotation = PointBase.GetChild(0).GetChild(regenID).GetChild(0).rotation;

        StartCoroutine("DoRotOpen");
    }
    protected IEnumerator DoRotOpen()
    {
        while (true)
        {
            ScenarioSeq = CurrentTr.GetChild(RootIndex).GetComponent<CCamScenarioSeq>();
            Duration = ScenarioSeq.Duration;

            Target = CurrentTr.GetChild(RootIndex).position;

            Dist = XZSqrMagnitude(MyTransform.position, Target);

            Direction = Target - MyTransform.position;
            Direction.y = 0;
            RotateTowards(Direction);
            // Duration is used here as a speed in units per second. With Duration 20 and a
            // deltaTime of 0.02, the object moves 0.4 per step.
            MyTransform.position = Vector3.MoveTowards(MyTransform.position, Target, Time.deltaTime * Duration);

            // The distance is measured before this step's move. A squared value under 5 means
            // within about 2.24 units on XZ.
            if (Dist < 5.0f)
            {
                RootIndex++;

                // Once every point has been passed, the fade starts and the loop ends. Without the
                // break, the next GetChild call would go out of range.
                if (RootMax == RootIndex)
                {
                    CBlackScreen screen = MyTransform.FindChild("Camera/BlackScreen").gameObject.GetComponent<CBlackScreen>();
                    screen.StartCoroutine("FadOutSeq1", 0.02f);
                    break;
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
