using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace SpecAnHost
{
    /// <summary>
    /// The host's part: loads the SpecAn mode through MEF, creates its attributes and one
    /// measurement on a device session, applies settings and runs the measurement. What it reports,
    /// the plug-in computed.
    /// </summary>
    public sealed class HostSession
    {
        private readonly List<IDriverAttribute> _overrides;

        public HostSession(IModeFactory modeFactory, string measurementName, RFmxInstrMX session)
        {
            ModeFactory = modeFactory;
            Session = session;
            ModeOperations = modeFactory.CreateModeOperations();
            ModeOperations.Initialize(string.Empty, session);
            DriverOperations = new DriverOperations(ModeOperations, session);

            var creationInfo = new AttributeCreationInfo();
            var factory = (ModeFactory)modeFactory;
            ModeAttributes = modeFactory.CreateModeAttributes(creationInfo)
                .Concat(new[] { factory.SelectedPortAttributeInfo, factory.DeembeddingFilePathAttributeInfo, modeFactory.LimitedConfigurationChangeAttributeInfo }.Select(info => info.CreateAttribute()))
                .ToList();
            Markers = modeFactory.CreateModeMarkerCollection();
            var measurements = modeFactory.CreateMeasurements(ModeAttributes, Markers, creationInfo).ToList();
            // A measurement is found by its name, its short name or the name its factory is exported under.
            var exported = factory.MeasurementFactories.FirstOrDefault(f => string.Equals(f.Metadata.MeasurementName, measurementName, StringComparison.OrdinalIgnoreCase));
            Measurement = measurements.FirstOrDefault(m => Matches(m, measurementName) || (exported != null && Matches(m, exported.Value.MeasurementName)))
                ?? throw new ArgumentException("No measurement named '" + measurementName + "'; the mode offers " + string.Join(", ", measurements.Select(m => m.Name + " (" + m.ShortName + ")")));
            measurements.ForEach(m => m.Build(creationInfo));

            AttributeDictionary = ByTag(ModeAttributes.Concat(Measurement.Attributes).Concat(Measurement.Results));
            var allMeasurementAttributes = ByTag(ModeAttributes.Concat(measurements.SelectMany(m => m.Attributes.Concat(m.Results))));
            Overrides = modeFactory.GetAttributesThatOverrideDriverDefault(allMeasurementAttributes, new Dictionary<string, IRepeatedAttributesCollection>()).ToList();
            QueriedInErroredState = modeFactory.GetAttributesThatNeedToBeQueriedInErroredState(allMeasurementAttributes, AllAttributes).ToList();
            _overrides = Overrides.ToList();
        }

        /// <summary>The attributes that override the driver's defaults, configured on the first configure.</summary>
        public IReadOnlyList<IDriverAttribute> Overrides { get; }

        /// <summary>The attributes the host queries when the device reports an error.</summary>
        public IReadOnlyList<IDriverAttribute> QueriedInErroredState { get; }

        public IModeFactory ModeFactory { get; }
        public RFmxInstrMX Session { get; }
        public IModeOperations ModeOperations { get; }
        public DriverOperations DriverOperations { get; }
        public IReadOnlyList<IDriverAttribute> ModeAttributes { get; }
        public IMarkerCollection Markers { get; }
        public IMeasurement Measurement { get; }

        /// <summary>Mode, measurement and result attributes by tag, as the host hands them to panels.</summary>
        public Dictionary<string, IDriverAttribute> AttributeDictionary { get; }

        /// <summary>The repeated collections by the tag of their index attribute.</summary>
        public Dictionary<string, IRepeatedAttributesCollection> CollectionDictionary
            => Collections.GroupBy(c => c.IndexAttribute.Tag).ToDictionary(g => g.Key, g => g.First());

        public IEnumerable<IRepeatedAttributesCollection> Collections
            => new IRepeatedAttributesCollection[] { Markers }.Concat(Measurement.AttributeCollections).Concat(Measurement.ResultCollections);

        /// <summary>
        /// Every attribute: the markers' peak search (ahead of the mode's flags of the same tags, which
        /// only override the driver's defaults), mode, measurement, results, repeated groups and trace data.
        /// </summary>
        public IReadOnlyList<IDriverAttribute> AllAttributes
            => Markers.SearchAttributes.Concat(ModeAttributes).Concat(Measurement.Attributes).Concat(Measurement.Results)
                .Concat(Collections.SelectMany(Flatten))
                .Concat(Measurement.Traces.SelectMany(t => t.DataAttributes))
                .Where(a => a != null).Distinct().ToList();

        private static readonly object CompositionLock = new object();

        /// <summary>
        /// Loads the plug-in's mode factory whose metadata names "SpecAn". One load at a time: Mono's
        /// emitting of the metadata view is not thread-safe, and tests load in parallel.
        /// </summary>
        public static IModeFactory LoadModeFactory() => LoadModeExport().Value;

        /// <summary>The export of the mode factory with its metadata, as the host finds it.</summary>
        public static Lazy<IModeFactory, IModeFactoryInformation> LoadModeExport()
        {
            lock (CompositionLock)
            {
                var container = new CompositionContainer(new AssemblyCatalog(typeof(ModeFactory).Assembly));
                var export = container.GetExports<IModeFactory, IModeFactoryInformation>().First(e => e.Metadata.ModeName == "SpecAn");
                _ = export.Value;
                return export;
            }
        }

        /// <summary>The attribute with a tag; with an index, the one in that instance of its repeated collection.</summary>
        public IDriverAttribute Find(string tag, int? index = null)
        {
            if (index == null)
            {
                return AllAttributes.FirstOrDefault(a => a.Tag == tag);
            }

            foreach (var collection in Collections)
            {
                var instances = collection.Instances;
                if (instances.Any(g => g.Attributes.Any(a => a.Tag == tag)))
                {
                    return index < instances.Count ? instances[index.Value].Attributes.First(a => a.Tag == tag) : null;
                }
            }

            return null;
        }

        /// <summary>Sets a value as a user would; returns why it was refused, or null.</summary>
        public string Apply(string tag, int? index, string value)
        {
            var attribute = Find(tag, index);
            return attribute == null ? "no attribute " + Describe(tag, index) : attribute.SetValueFromText(value, AllAttributes);
        }

        /// <summary>
        /// Selects the measurement as a user picking it does: enables it and configures the device.
        /// </summary>
        public void Select()
        {
            Measurement.MeasurementEnabledAttribute.SetValueFromText("True", AllAttributes);
            CheckStates();
            Configure();
        }

        /// <summary>
        /// Puts a result on the device as the instrument would have measured it. A repeated result
        /// past the instances there are is found after the result counts are read from the device.
        /// </summary>
        public void PutReading(string tag, int? index, object value)
        {
            if (Find(tag, index) == null)
            {
                Measurement.ResultCollections.ForEach(collection => collection.CountAttribute.Query(DriverOperations));
            }

            var attribute = Find(tag, index) as IRFmxAttribute ?? throw new ArgumentException("no result " + Describe(tag, index));
            ModeOperations.GetSelectorString(attribute.SelectorStringDictionary, out var selectorString);
            Session.SetAttributeValue(selectorString, attribute.Identifier, value);
        }

        /// <summary>Presses an action button, or sets a one-shot flag, as a user would.</summary>
        public void RunAction(string tag)
        {
            var attribute = Find(tag) ?? throw new ArgumentException("no attribute " + tag);
            if (!attribute.Enabled)
            {
                throw new ArgumentException(tag + " is disabled");
            }

            if (attribute is ActionAttribute action)
            {
                var builder = new SettingsPanelBuilder();
                if (action.CustomVisualStrategy != null)
                {
                    // The button sits on the measurement's panel, which hands its strategy the panel's builder.
                    ((IMeasurementSettingsPanelSingleMeasurement)Measurement.SettingsPanel).CreateTier1ViewModelAttributes(builder, AttributeDictionary, CollectionDictionary);
                }

                if (action.CustomVisualStrategy?.ToExecute != null)
                {
                    action.CustomVisualStrategy.ToExecute();
                }
                else
                {
                    action.Execute();
                }

                // The user confirms each pop-up the action opened; its last field is the download flag.
                builder.Popups.ForEach(popup => popup.Last().SetValueFromText("True", AllAttributes));
            }
            else
            {
                var reason = attribute.SetValueFromText("True", AllAttributes);
                if (reason != null)
                {
                    throw new ArgumentException(reason);
                }
            }
        }

        /// <summary>Runs every attribute's state checker.</summary>
        public void CheckStates()
        {
            var attributes = AllAttributes;
            foreach (var attribute in attributes)
            {
                attribute.CheckState(attributes, null);
            }
        }

        /// <summary>
        /// Sends what changed to the device: each attribute first sees the changed ones, then every
        /// changed attribute (and, the first time, those that override driver defaults) is configured.
        /// </summary>
        public void Configure()
        {
            var attributes = AllAttributes;
            var changed = attributes.Where(a => a.IsDirty).ToList();
            foreach (var attribute in attributes)
            {
                attribute.CheckForConfigure(attributes, changed, null, DriverOperations);
            }

            foreach (var attribute in _overrides.Concat(attributes.Where(a => a.IsDirty)).Distinct().ToList())
            {
                attribute.Configure(DriverOperations);
                attribute.MarkClean();
            }

            _overrides.Clear();
        }

        /// <summary>Enables the measurement, configures, initiates, waits, and reads results, traces and markers.</summary>
        public void Measure()
        {
            Measurement.MeasurementEnabledAttribute.SetValueFromText("True", AllAttributes);
            CheckStates();
            Configure();
            ModeOperations.Initiate();
            ModeOperations.WaitForMeasurementComplete(10.0, null);
            var attributes = AllAttributes;
            foreach (var collection in Measurement.ResultCollections)
            {
                // A result collection has as many groups as its count says, so the count is read first.
                collection.CountAttribute.Query(DriverOperations);
            }

            foreach (var result in Measurement.Results.Concat(Measurement.ResultCollections.SelectMany(Flatten)))
            {
                result.Query(DriverOperations);
                result.MarkClean();
            }

            Measurement.UpdateAfterMeasurement(DriverOperations, null, ModeAttributes.Concat(Measurement.Attributes).Concat(Measurement.Results).ToList());
            CheckStates();
            foreach (var trace in Measurement.DefaultVisibleTraces ?? Enumerable.Empty<ITrace>())
            {
                // A record trace holds as many records as the device acquired.
                trace.Records?.CountAttribute.Query(DriverOperations);
                foreach (var data in trace.DataAttributes.Concat(trace.AxisAttributes).Where(d => d != null))
                {
                    data.CheckState(attributes, null);
                    data.Query(DriverOperations);
                    data.MarkClean();
                }
            }

            Markers.UpdateMarkers(DriverOperations);
        }

        /// <summary>
        /// Asks a record trace for the record one past its count, as a user selecting a record the
        /// device did not acquire, and returns that record's data; the count is put back after.
        /// </summary>
        public object QueryPastLastRecord(ITrace trace)
        {
            var count = trace.Records.CountAttribute;
            var records = Convert.ToInt64(count.Value, CultureInfo.InvariantCulture);
            count.SetValueFromText((records + 1).ToString(CultureInfo.InvariantCulture), AllAttributes);
            var data = trace.Records.Instances.Last().Attributes.Single();
            data.CheckState(AllAttributes, null);
            data.Query(DriverOperations);
            count.SetValueFromText(records.ToString(CultureInfo.InvariantCulture), AllAttributes);
            return data.Value;
        }

        /// <summary>Reads one attribute back from the device.</summary>
        public IDriverAttribute QueryAttribute(string tag)
        {
            var attribute = Find(tag) ?? throw new ArgumentException("no attribute " + tag);
            attribute.Query(DriverOperations);
            attribute.MarkClean();
            return attribute;
        }

        private static Dictionary<string, IDriverAttribute> ByTag(IEnumerable<IDriverAttribute> attributes)
        {
            var byTag = new Dictionary<string, IDriverAttribute>();
            foreach (var attribute in attributes.Where(a => !byTag.ContainsKey(a.Tag)))
            {
                byTag.Add(attribute.Tag, attribute);
            }

            return byTag;
        }

        private static IEnumerable<IDriverAttribute> Flatten(IRepeatedAttributesCollection collection)
            => new[] { collection.CountAttribute, collection.IndexAttribute }
                .Concat(new[] { collection }.SelectMany(c => c.Instances).SelectMany(g => g.Attributes.Concat(g.Collections.SelectMany(Flatten))));

        /// <summary>A measurement goes by its name, its short name or the folder of the plug-in it comes from.</summary>
        private static bool Matches(IMeasurement measurement, string name)
            => new[] { measurement.Name, measurement.ShortName, measurement.GetType().Namespace.Split('.').Reverse().Skip(1).First() }
                .Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));

        private static string Describe(string tag, int? index) => index == null ? tag : tag + "[" + index.Value.ToString(CultureInfo.InvariantCulture) + "]";
    }
}
