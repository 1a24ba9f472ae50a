using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class only used for spawning props in arena. Not the vehicles etc.
/// </summary>
public class ZD_PropsManager : MonoBehaviour
{
    /// <summary>
    /// Areas to spawn.
    /// </summary>
    public BoxCollider[] spawnableAreas;

    /// <summary>
    /// Spawning props will be instantiated.
    /// </summary>
    public ZD_PropData[] props;

    /// <summary>
    /// All of the spawned props.
    /// </summary>
    public List<ZD_Prop> spawnedProps = new List<ZD_Prop>();

    /// <summary>
    /// Total spawned props.
    /// </summary>
    public int totalProps;

    /// <summary>
    /// Start spawn method.
    /// </summary>
    void Start()
    {
        // Spawning the props in spawnable areas.
        Spawn();
    }

    /// <summary>
    /// Spawn method.
    /// </summary>
    void Spawn()
    {
        //  Spawning each prop by its amount.
        for (int i = 0; i < props.Length; i++)
        {
            // An amount of zero or less spawns none of that prop.
            for (int a = 0; a < props[i].amount; a++)
            {
                //  Instantiating the prop.
                ZD_Prop spawnedProp = Instantiate(props[i].prop, props[i].prop.transform.position, props[i].prop.transform.rotation);

                // Adding it to list.
                spawnedProps.Add(spawnedProp);

                // Creating a parent object to rotate the prop.
                GameObject parentProp = new GameObject("SpawnedPropParent");

                // Setting the parent object's position to child object's.
                parentProp.transform.position = spawnedProp.transform.position;

                // Setting the parents of the child.
                spawnedProp.transform.SetParent(parentProp.transform);

                // Changing the position randomly, in specified areas.
                parentProp.transform.position = GetRandomPosition();

                // Setting the rotation randomly in it's parent.
                parentProp.transform.rotation = GetRandomRotation(spawnedProp.minRotation, spawnedProp.maxRotation);

                // Removing the parenting.
                spawnedProp.transform.SetParent(null);

                // Destroying the parent object.
                Destroy(parentProp);

                // Setting the y position of the child object's as same as the first instantiated ones, so it won't go under the terrain.
                spawnedProp.transform.position = new Vector3(spawnedProp.transform.position.x, props[i].prop.transform.position.y, spawnedProp.transform.position.z);

                // Adding to total props.
                totalProps++;

                // If is clipping, than deactivate the object.
                if (CheckIfClipping(spawnedProp.triggerCollider))
                {
                    // Deactivated props stay in spawnedProps and count in totalProps.
                    // CheckIfClipping ignores them for later props.
                    spawnedProp.gameObject.SetActive(false);
                }

                // Removing the collider after clipping check.
                Destroy(spawnedProp.triggerCollider);
            }
        }
    }

    /// <summary>
    /// Gets random position.
    /// </summary>
    /// <returns></returns>
    Vector3 GetRandomPosition()
    {
        // The integer Range excludes its max, so every area is equally likely. An empty
        // spawnableAreas array throws here.
        int rand = Random.Range(0, spawnableAreas.Length);

        float x1 = spawnableAreas[rand].bounds.min.x;
        float x2 = spawnableAreas[rand].bounds.max.x;
        float z1 = spawnableAreas[rand].bounds.min.z;
        float z2 = spawnableAreas[rand].bounds.max.z;

        // The y value is a placeholder. Spawn replaces it with the prefab's y.
        return new Vector3(Random.Range(x1, x2), 0, Random.Range(z1, z2));
    }

    /// <summary>
    /// Gets the random rotation with min and max in it's parent object.
    /// </summary>
    /// <returns></returns>
    Quaternion GetRandomRotation(float minRotation, float maxRotation)
    {
        // Rotates around Y only. The float Range includes both limits.
        return Quaternion.Euler(new Vector3(0, Random.Range(minRotation, maxRotation), 0));
    }

    /// <summary>
    /// Gets the random rotation by default min and max.
    /// </summary>
    /// <returns></returns>
    Quaternion GetRandomRotation()
    {
        return Quaternion.Euler(new Vector3(0, Random.Range(0f, 359f), 0));
    }

    /// <summary>
    /// Checks if the prop intersects with the other props or not.
    /// </summary>
    /// <param name="propBound">Prop bounding box.</param>
    /// <returns>Clipping.</returns>
    bool CheckIfClipping(BoxCollider propBound)
    {
        // A prop with no trigger collider is never treated as clipping.
        if (propBound == null)
            return false;

        for (int i = 0; i < spawnedProps.Count; i++)
        {
            // The new prop is already in spawnedProps, so this check keeps it from being tested
            // against itself.
            // Earlier props without a trigger collider never clip, as with the new prop above.
            if (!propBound.transform.IsChildOf(spawnedProps[i].transform) && spawnedProps[i].gameObject.activeSelf && spawnedProps[i].triggerCollider != null)
            {
                // Returns on the first overlapping prop, so the rest of the list is not checked.
                if (propBound.transform.ContainBounds(propBound.bounds, spawnedProps[i].triggerCollider.bounds))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
