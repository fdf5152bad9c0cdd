using UnityEngine;

/*
* Class permettant d'ajouter une variante au spawn des étoiles
*/
public class IncreaseParticleRandomness : MonoBehaviour
{
    public int globalRandomnessPosition;
    public Vector3 noisePower;
    public ParticleSystemNoiseQuality quality;
    public float frequency;
    public float positionFrequency;
    public float rotationFrequency;
    public float sizeFrequency;
    public float constantMax;

    private ParticleSystem particles;


    // Start is called before the first frame update
    void Start()
    {
        particles = GetComponent<ParticleSystem>();

        Vector3 rotation = particles.shape.rotation;
        rotation.x = Random.Range(0, 360);
        ParticleSystem.ShapeModule shape = particles.shape;
        shape.rotation = rotation;

        Vector3 position = transform.position;
        position.x += Random.Range(-globalRandomnessPosition, globalRandomnessPosition);
        position.y += Random.Range(-globalRandomnessPosition, globalRandomnessPosition);
        transform.position = position;

        Quaternion quaternion = transform.rotation;
        quaternion *= Quaternion.Euler(0, 0, Random.Range(0, 360));
        transform.rotation = quaternion;

        // Module structs write through to the live particle system, so setting fields on this
        // local copy changes the emitter; the strength curve is a plain copy, set back here.
        ParticleSystem.NoiseModule noiseModule = particles.noise;
        ParticleSystem.MinMaxCurve minMaxCurve = noiseModule.strength;
        minMaxCurve.constantMin = 1f;
        minMaxCurve.constantMax = constantMax;
        noiseModule.strength = minMaxCurve;

        noiseModule.quality = RandomNoiseQuality();
        // Each amount is drawn from 0 up to its field; a field left at 0 turns that effect off.
        noiseModule.positionAmount = Random.Range(0f, positionFrequency);
        noiseModule.rotationAmount = Random.Range(0f, rotationFrequency);
        noiseModule.sizeAmount = Random.Range(0f, sizeFrequency);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public ParticleSystemNoiseQuality RandomNoiseQuality()
    {
        // The int Random.Range excludes 3, so each of the three qualities is equally likely.
        int qualityType = Random.Range(0, 3);
        if (qualityType == 0)
        {
            quality = ParticleSystemNoiseQuality.Low;
        }
        else if (qualityType == 1)
        {
            quality = ParticleSystemNoiseQuality.Medium;
        }
        else if (qualityType == 2)
        {
            quality = ParticleSystemNoiseQuality.High;
        }

        return quality;
    }


}
