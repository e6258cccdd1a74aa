// Stand-in for the instrument host's framework (not the real product): the measurement base the
// plug-in's measurements derive from, and the results tables built from a measurement's formatter.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A measurement of a mode, as the host sees it.</summary>
    public interface IMeasurement
    {
        string Name { get; }
        string ShortName { get; }
        bool SupportsCompositeMeasurement { get; }
        IDriverAttribute MeasurementEnabledAttribute { get; }
        IMeasurementSettingsPanel SettingsPanel { get; }
        IEnumerable<ITrace> DefaultVisibleTraces { get; }
        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        /// <summary>Stand-in: the settings, results, collections and traces, once Build has run.</summary>
        IEnumerable<IDriverAttribute> Attributes { get; }
        IEnumerable<IDriverAttribute> Results { get; }
        IEnumerable<IRepeatedAttributesCollection> AttributeCollections { get; }
        IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; }
        IEnumerable<ITrace> Traces { get; }

        /// <summary>
        /// Stand-in: creates the settings, results, collections and traces in the order the host
        /// does; traces get the mode attributes together with the measurement's own.
        /// </summary>
        void Build(AttributeCreationInfo attributeCreationInfo);

        /// <summary>Stand-in: the results tables the measurement's formatter gives.</summary>
        IEnumerable<IResultsTablesGrouping> GetResultsTablesGroupings();

        /// <summary>Stand-in: re-checks states that depend on results, and queries extra results.</summary>
        void UpdateAfterMeasurement(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes);

        /// <summary>Stand-in: resets the measurement's own attributes for a reason.</summary>
        void ResetAttributes(AttributeResetReason reason);
    }

    /// <summary>A group of results tables.</summary>
    public interface IResultsTablesGrouping
    {
        string Name { get; }

        /// <summary>Stand-in: the tables, read when shown so that repeated results follow their counts.</summary>
        IEnumerable<ResultsTable> Tables { get; }
    }

    /// <summary>Stand-in: one table; each row is a label and a cell per column.</summary>
    public sealed class ResultsTable
    {
        public ResultsTable(string name, IEnumerable<string> columns, IEnumerable<(string Label, IReadOnlyList<IDriverAttribute> Cells)> rows)
        {
            Name = name;
            Columns = columns.ToList();
            Rows = rows.ToList();
        }

        public string Name { get; }
        public IReadOnlyList<string> Columns { get; }
        public IReadOnlyList<(string Label, IReadOnlyList<IDriverAttribute> Cells)> Rows { get; }
    }

    internal sealed class ResultsTablesGrouping : IResultsTablesGrouping
    {
        private readonly Func<IEnumerable<ResultsTable>> _tables;

        public ResultsTablesGrouping(string name, Func<IEnumerable<ResultsTable>> tables)
        {
            Name = name;
            _tables = tables;
        }

        public string Name { get; }
        public IEnumerable<ResultsTable> Tables => _tables().ToList();
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>What the plug-in's measurements derive from.</summary>
    public abstract class BaseMeasurement : IMeasurement
    {
        private readonly IEnumerable<IDriverAttribute> _modeAttributes;
        private readonly IMarkerCollection _modeMarkerCollection;

        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            _modeAttributes = modeAttributes ?? Enumerable.Empty<IDriverAttribute>();
            _modeMarkerCollection = modeMarkerCollection;
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract bool SupportsCompositeMeasurement { get; }
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public IEnumerable<IDriverAttribute> Attributes { get; private set; } = Enumerable.Empty<IDriverAttribute>();
        public IEnumerable<IDriverAttribute> Results { get; private set; } = Enumerable.Empty<IDriverAttribute>();
        public IEnumerable<IRepeatedAttributesCollection> AttributeCollections { get; private set; } = Enumerable.Empty<IRepeatedAttributesCollection>();
        public IEnumerable<IRepeatedAttributesCollection> ResultCollections { get; private set; } = Enumerable.Empty<IRepeatedAttributesCollection>();
        public IEnumerable<ITrace> Traces { get; private set; } = Enumerable.Empty<ITrace>();

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo);
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);

        public void Build(AttributeCreationInfo attributeCreationInfo)
        {
            Attributes = CreateAttributes().ToList();
            Results = CreateResults().ToList();
            AttributeCollections = CreateAttributeCollections(attributeCreationInfo).ToList();
            ResultCollections = CreateResultCollections().ToList();
            Traces = CreateTraces(_modeAttributes.Concat(Attributes).Concat(Results).ToList(), ResultCollections, _modeMarkerCollection).ToList();
        }

        public IEnumerable<IResultsTablesGrouping> GetResultsTablesGroupings() => CreateResultsTablesGroupings();

        public void UpdateAfterMeasurement(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes)
        {
            UpdateAdditionalResults(driverOperations);
            ResultsBasedCheckState(deviceCapabilities, modeAttributes);
        }

        public void ResetAttributes(AttributeResetReason reason) => ResetMeaurementSpecificAttributes(reason);

        /// <summary>
        /// By default the tables come from the formatter declared beside the measurement (a type
        /// named MeasurementResultsFormatter in the measurement's namespace), else from the base
        /// formatter.
        /// </summary>
        protected virtual IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            var formatterType = GetType().Assembly.GetType(GetType().Namespace + ".MeasurementResultsFormatter");
            var formatter = formatterType != null && typeof(BaseMeasurementResultsFormatter).IsAssignableFrom(formatterType)
                ? (BaseMeasurementResultsFormatter)Activator.CreateInstance(formatterType, true)
                : new DefaultMeasurementResultsFormatter();
            return CreateDefaultResultsTablesGroupings(formatter);
        }

        protected virtual void ResetMeaurementSpecificAttributes(AttributeResetReason attributeResetReason)
        {
        }

        protected virtual void ResultsBasedCheckState(IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes)
        {
        }

        protected virtual void UpdateAdditionalResults(IDriverOperations driverOperations)
        {
        }

        /// <summary>
        /// Groups the results as the formatter says: its result groupings (else one group per
        /// results folder), then, for each folder of repeated results, a table per subgroup the
        /// formatter names (else one table), with a row per repeated instance.
        /// </summary>
        protected IEnumerable<IResultsTablesGrouping> CreateDefaultResultsTablesGroupings(BaseMeasurementResultsFormatter formatter)
        {
            var groupings = new List<IResultsTablesGrouping>();
            var resultGroupings = formatter.GetResultGroupings();
            if (resultGroupings == null)
            {
                foreach (var folder in Results.Select(FolderOf).Distinct().ToList())
                {
                    groupings.Add(new ResultsTablesGrouping(folder, () => new[] { ScalarTable(formatter, folder, Results.Where(r => FolderOf(r) == folder)) }));
                }
            }
            else
            {
                foreach (var group in resultGroupings)
                {
                    var tags = group.Value.ToList();
                    groupings.Add(new ResultsTablesGrouping(group.Key, () => new[] { ScalarTable(formatter, group.Key, AllResults().Where(r => tags.Contains(r.Tag)).OrderBy(r => tags.IndexOf(r.Tag))) }));
                }
            }

            foreach (var collection in ResultCollections)
            {
                var folder = collection.Instances.SelectMany(i => i.Attributes).Select(FolderOf).FirstOrDefault() ?? string.Empty;
                groupings.Add(new ResultsTablesGrouping(folder, () => CollectionTables(formatter, folder, collection)));
                foreach (var (instance, index) in collection.Instances.Select((instance, index) => (instance, index)))
                {
                    // nested collections (e.g. the spurs of each range): one grouping per parent instance
                    foreach (var nested in instance.Collections)
                    {
                        var nestedFolder = nested.Instances.SelectMany(i => i.Attributes).Select(FolderOf).FirstOrDefault() ?? string.Empty;
                        groupings.Add(new ResultsTablesGrouping(folder + " " + index, () => CollectionTables(formatter, nestedFolder, nested)));
                    }
                }
            }

            return groupings;
        }

        private static string FolderOf(IDriverAttribute attribute) => (attribute as IRFmxAttribute)?.Grouping ?? string.Empty;

        private IEnumerable<IDriverAttribute> AllResults()
            => Results.Concat(ResultCollections.SelectMany(c => c.Instances).SelectMany(i => i.Attributes));

        private static ResultsTable ScalarTable(BaseMeasurementResultsFormatter formatter, string name, IEnumerable<IDriverAttribute> results)
            => new ResultsTable(name, new[] { "Value" }, results
                .Where(r => formatter.ShowUnAvailableAttributes || r.Visible)
                .Select(r => (r.Label, (IReadOnlyList<IDriverAttribute>)new[] { r })));

        private static IEnumerable<ResultsTable> CollectionTables(BaseMeasurementResultsFormatter formatter, string folder, IRepeatedAttributesCollection collection)
        {
            var instances = collection.Instances;
            var subgroups = formatter.GetSubgroups(folder).ToList();
            if (subgroups.Count == 0)
            {
                var tags = instances.SelectMany(i => i.Attributes).Select(a => (a.Tag, a.Label)).Distinct().ToList();
                subgroups.Add(folder);
                return new[] { Table(formatter, folder, tags.Select(t => (t.Tag, t.Label)), instances) };
            }

            return subgroups.Select(sub => Table(formatter, sub, formatter.GetAttributeIdentifierAndDisplayNamePairsForSubGroup(sub), instances)).ToList();
        }

        private static ResultsTable Table(BaseMeasurementResultsFormatter formatter, string name, IEnumerable<(string AttributeIdentifier, string DisplayName)> columns, IReadOnlyList<IRepeatedAttributeGroup> instances)
        {
            var columnList = columns.ToList();
            var rows = instances
                .Select((instance, index) => (Label: index.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Cells: (IReadOnlyList<IDriverAttribute>)columnList.Select(c => instance.Attributes.FirstOrDefault(a => a.Tag == c.AttributeIdentifier)).ToList()))
                .Where(row => formatter.ShowUnAvailableAttributes || row.Cells.Any(c => c != null && c.Visible));
            return new ResultsTable(name, columnList.Select(c => c.DisplayName), rows);
        }
    }

    /// <summary>Decides how a measurement's results are grouped into tables.</summary>
    public abstract class BaseMeasurementResultsFormatter
    {
        /// <summary>Named groups of result tags; null lets the host group by results folder.</summary>
        public virtual IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings() => null;

        public virtual IEnumerable<string> GetSubgroups(string groupIdentifier) => Enumerable.Empty<string>();

        public virtual IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
            => Enumerable.Empty<(string, string)>();

        public virtual bool ShowUnAvailableAttributes => false;

        protected IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(
            string subGroupIdentifier, Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>> subGroupDictionary)
            => subGroupDictionary.TryGetValue(subGroupIdentifier, out var pairs) ? pairs : Enumerable.Empty<(string, string)>();
    }

    internal sealed class DefaultMeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
    }
}
