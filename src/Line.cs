/*
 * One drawn line on the LinePre object. Points are taken by minimum distance and angle and shown by
 * the LineRenderer; once drawn, the line gets a dynamic body and colliders along its points.
 */
using System.Collections.Generic;
using UnityEngine;

public class Line : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private Rigidbody2D rigidBody;
    private List<Vector2> points = new List<Vector2>();
    private float pointsMinDistance;
    private float pointsMinAngle;
    private float lineWidth;

    /// <summary>
    /// Length through the points, e.g. (0,0) (3,0) (3,4) gives 7.
    /// </summary>
    public float curLength;

    public int pointCount
    {
        get { return points.Count; }
    }

    public void InitData()
    {
        lineRenderer = GetComponent<LineRenderer>();
        rigidBody = GetComponent<Rigidbody2D>();
        points.Clear();
        curLength = 0;
        lineRenderer.positionCount = 0;
    }

    public void UsePhysics(bool usePhysics)
    {
        // Kinematic keeps the line still while it is drawn.
        rigidBody.bodyType = usePhysics ? RigidbodyType2D.Dynamic : RigidbodyType2D.Kinematic;
    }

    public void SetPointsMinDistance(float distance)
    {
        pointsMinDistance = distance;
    }

    public void SetPiontsMinAngle(float angle)
    {
        pointsMinAngle = angle;
    }

    public void SetLineWidth(float width)
    {
        lineWidth = width;
        lineRenderer.startWidth = width;
        lineRenderer.endWidth = width;
    }

    public void SetColor(Color color)
    {
        lineRenderer.startColor = color;
        lineRenderer.endColor = color;
    }

    public void AddPoint(Vector3 newPoint)
    {
        Vector2 point = newPoint;
        if (points.Count > 0 && Vector2.Distance(point, GetLastPoint()) < pointsMinDistance)
        {
            return;
        }
        if (points.Count > 1 && Vector2.Angle(points[points.Count - 1] - points[points.Count - 2], point - points[points.Count - 1]) < pointsMinAngle)
        {
            // Almost straight on: the last point moves instead of a new one being added.
            points[points.Count - 1] = point;
        }
        else
        {
            points.Add(point);
        }
        curLength = 0;
        for (int i = 1; i < points.Count; i++)
        {
            curLength += Vector2.Distance(points[i - 1], points[i]);
        }
        lineRenderer.positionCount = points.Count;
        lineRenderer.SetPosition(points.Count - 1, point);
    }

    public Vector2 GetLastPoint()
    {
        return points[points.Count - 1];
    }

    public void AddColliders()
    {
        // One edge through the points, as thick as the line, in the line's own space.
        EdgeCollider2D edge = gameObject.AddComponent<EdgeCollider2D>();
        edge.edgeRadius = lineWidth / 2;
        Vector2[] localPoints = new Vector2[points.Count];
        for (int i = 0; i < points.Count; i++)
        {
            localPoints[i] = transform.InverseTransformPoint(points[i]);
        }
        edge.points = localPoints;
    }
}
