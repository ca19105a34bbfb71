// Stand-in for DPFP, the fingerprint reader SDK (Template, Capture, Processing, Verification). The reader is a
// device that is not attached here: a capture starts and no sample ever arrives, and a
// verification reports no match.
using System.IO;

namespace DPFP
{
    /// <summary>A fingerprint sample as the reader hands it over.</summary>
    public class Sample
    {
    }

    /// <summary>The features taken from a sample, compared against a template.</summary>
    public class FeatureSet
    {
    }

    /// <summary>An enrolled fingerprint, kept by the program as bytes.</summary>
    public class Template
    {
        private byte[] datos = new byte[0];

        public Template()
        {
        }

        public Template(Stream stream)
        {
            DeSerialize(stream);
        }

        public void DeSerialize(Stream stream)
        {
            using (MemoryStream copia = new MemoryStream())
            {
                stream.CopyTo(copia);
                datos = copia.ToArray();
            }
        }

        public void Serialize(Stream stream)
        {
            stream.Write(datos, 0, datos.Length);
        }
    }
}

namespace DPFP.Capture
{
    /// <summary>What the program is told about a capture.</summary>
    public interface EventHandler
    {
        void OnComplete(object Capture, string ReaderSerialNumber, Sample Sample);
        void OnFingerGone(object Capture, string ReaderSerialNumber);
        void OnFingerTouch(object Capture, string ReaderSerialNumber);
        void OnReaderConnect(object Capture, string ReaderSerialNumber);
        void OnReaderDisconnect(object Capture, string ReaderSerialNumber);
        void OnSampleQuality(object Capture, string ReaderSerialNumber, CaptureFeedback CaptureFeedback);
    }

    public enum CaptureFeedback
    {
        Good,
        None
    }

    /// <summary>Capture from the reader. No reader is attached, so no event is ever raised.</summary>
    public class Capture
    {
        public EventHandler EventHandler { get; set; }

        public void StartCapture()
        {
        }

        public void StopCapture()
        {
        }
    }
}

namespace DPFP.Processing
{
    public enum DataPurpose
    {
        Unknown,
        Enrollment,
        Verification
    }

    /// <summary>Takes the features of a sample. With no reader no sample comes from a finger, so
    /// the extraction reports no usable quality.</summary>
    public class FeatureExtraction
    {
        public void CreateFeatureSet(Sample Sample, DataPurpose Purpose, ref Capture.CaptureFeedback Feedback, ref FeatureSet FeatureSet)
        {
            Feedback = Capture.CaptureFeedback.None;
        }
    }
}

namespace DPFP.Verification
{
    /// <summary>Compares a feature set with a template.</summary>
    public class Verification
    {
        public class Result
        {
            public bool Verified;
            public int FARAchieved;
        }

        /// <summary>With no reader, no feature set comes from a finger: nothing matches.</summary>
        public void Verify(FeatureSet FeatureSet, Template Template, ref Result Result)
        {
            if (Result == null) Result = new Result();
            Result.Verified = false;
            Result.FARAchieved = int.MaxValue;
        }
    }
}
