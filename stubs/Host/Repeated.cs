// Stand-in for the instrument host's framework (not the real product): repeated attribute
// collections (one group of attributes per index, as many as their count attribute says) and the
// marker collection, whose peak searches the host turns into mode operations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Groups of attributes repeated per index (carriers, offsets, ranges, records...).</summary>
    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute IndexAttribute { get; }

        /// <summary>Stand-in: the attribute whose value is the number of groups.</summary>
        IDriverAttribute CountAttribute { get; }

        /// <summary>Stand-in: the groups, made or dropped to follow the count on each read.</summary>
        IReadOnlyList<IRepeatedAttributeGroup> Instances { get; }
    }

    /// <summary>The attributes of one index, and the collections nested in it.</summary>
    public interface IRepeatedAttributeGroup
    {
        /// <summary>Stand-in: the group's attributes.</summary>
        IReadOnlyList<IDriverAttribute> Attributes { get; }

        /// <summary>Stand-in: the collections nested in the group.</summary>
        IReadOnlyList<IRepeatedAttributesCollection> Collections { get; }
    }

    /// <summary>Markers of the mode, a repeated collection of marker groups.</summary>
    public interface IMarkerCollection : IRepeatedAttributesCollection
    {
        /// <summary>
        /// Stand-in: configures the peak threshold and excursion, then each marker that is on, and
        /// runs its peak search through the mode operations; the device then holds its X and Y.
        /// </summary>
        void UpdateMarkers(IDriverOperations driverOperations);

        /// <summary>Stand-in: the peak threshold and excursion, enabled flags and values.</summary>
        IReadOnlyList<IDriverAttribute> SearchAttributes { get; }
    }

    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection collection, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute sizeAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstanceDelegate)
            => new RepeatedAttributesCollection(sizeAttribute, indexAttribute, createInstanceDelegate);

        /// <summary>Form of Pavt/Internal/MeasurementTraces.cs.</summary>
        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute sizeAttribute, IDriverAttribute indexerAttribute, CreateInstanceDelegate createInstanceDelegate, short? callingForm2 = null)
            => new RepeatedAttributesCollection(sizeAttribute, indexerAttribute, createInstanceDelegate);

        /// <summary>The same, in the parameter names of Harm's version.</summary>
        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate instanceBuilder, byte? callingForm1 = null)
            => new RepeatedAttributesCollection(countAttribute, indexAttribute, instanceBuilder);
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(List<IDriverAttribute> repeatedAttributes, List<IRepeatedAttributesCollection> repeatedAttributesCollections)
            => new RepeatedAttributeGroup(repeatedAttributes, repeatedAttributesCollections);
    }

    internal sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
    {
        public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> collections)
        {
            Attributes = attributes.ToList();
            Collections = (collections ?? Enumerable.Empty<IRepeatedAttributesCollection>()).ToList();
        }

        public IReadOnlyList<IDriverAttribute> Attributes { get; }
        public IReadOnlyList<IRepeatedAttributesCollection> Collections { get; }
    }

    internal class RepeatedAttributesCollection : IRepeatedAttributesCollection
    {
        private readonly RepeatedAttributesCollectionFactory.CreateInstanceDelegate _createInstance;
        private readonly List<IRepeatedAttributeGroup> _instances = new List<IRepeatedAttributeGroup>();

        public RepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstance)
        {
            CountAttribute = countAttribute;
            IndexAttribute = indexAttribute;
            _createInstance = createInstance;
        }

        public IDriverAttribute IndexAttribute { get; }
        public IDriverAttribute CountAttribute { get; }

        public IReadOnlyList<IRepeatedAttributeGroup> Instances
        {
            get
            {
                var count = Math.Max(0, Convert.ToInt32(CountAttribute.Value, CultureInfo.InvariantCulture));
                while (_instances.Count < count)
                {
                    _instances.Add(_createInstance(this, _instances.Count));
                }

                if (_instances.Count > count)
                {
                    _instances.RemoveRange(count, _instances.Count - count);
                }

                return _instances.ToList();
            }
        }
    }

    /// <summary>Builds the mode's marker collection.</summary>
    public static class MarkerCollectionFactory
    {
        public static IMarkerCollection CreateMarkerCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createMarkerInstance,
            string peakSearchAttributeName, string typeAttributeName, string xLocationAttributeName, string yLocationAttributeName, string traceAttributeName,
            string referenceMarkerName, string fixedReferenceDeltaName, IDriverAttribute peakThresholdEnabledAttribute, IDriverAttribute peakThresholdAttribute,
            IDriverAttribute peakExcursionEnabledAttribute, IDriverAttribute peakExcursionAttribute)
            => new MarkerCollection(countAttribute, indexAttribute, createMarkerInstance, peakSearchAttributeName, typeAttributeName, xLocationAttributeName, yLocationAttributeName,
                new[] { peakThresholdEnabledAttribute, peakThresholdAttribute, peakExcursionEnabledAttribute, peakExcursionAttribute });
    }

    internal sealed class MarkerCollection : RepeatedAttributesCollection, IMarkerCollection
    {
        private readonly string _peakSearchTag;
        private readonly string _typeTag;
        private readonly string _xTag;
        private readonly string _yTag;

        public MarkerCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstance,
            string peakSearchTag, string typeTag, string xTag, string yTag, IEnumerable<IDriverAttribute> searchAttributes)
            : base(countAttribute, indexAttribute, createInstance)
        {
            _peakSearchTag = peakSearchTag;
            _typeTag = typeTag;
            _xTag = xTag;
            _yTag = yTag;
            SearchAttributes = searchAttributes.ToList();
        }

        public IReadOnlyList<IDriverAttribute> SearchAttributes { get; }

        public void UpdateMarkers(IDriverOperations driverOperations)
        {
            var modeOperations = driverOperations.ModeOperations;
            foreach (var attribute in SearchAttributes)
            {
                attribute.Configure(driverOperations);
            }

            foreach (var marker in Instances)
            {
                var type = marker.Attributes.FirstOrDefault(a => a.Tag == _typeTag);
                if (type == null || Convert.ToInt64(type.Value, CultureInfo.InvariantCulture) == (long)MarkerType.Off)
                {
                    continue;
                }

                foreach (var attribute in marker.Attributes)
                {
                    attribute.Configure(driverOperations);
                }

                var peakSearch = (IRFmxAttribute)marker.Attributes.First(a => a.Tag == _peakSearchTag);
                modeOperations.GetSelectorString(peakSearch.SelectorStringDictionary, out var selectorString);
                var search = (MarkerPeakSearch)Convert.ToInt32(peakSearch.Value, CultureInfo.InvariantCulture);
                if (search == MarkerPeakSearch.Peak)
                {
                    modeOperations.PeakSearch(selectorString, out _);
                }
                else if (search != MarkerPeakSearch.NoPeakSearch)
                {
                    modeOperations.NextPeak(selectorString, search, out _);
                }

                modeOperations.FetchXY(selectorString, out var x, out var y);
                SetValue(marker, _xTag, x);
                SetValue(marker, _yTag, y);
            }
        }

        private static void SetValue(IRepeatedAttributeGroup marker, string tag, double value)
        {
            if (marker.Attributes.FirstOrDefault(a => a.Tag == tag) is DoubleAttribute attribute)
            {
                attribute.CurrentValue = value;
                attribute.MarkClean();
            }
        }
    }
}
