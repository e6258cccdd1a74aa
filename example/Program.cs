/*
 * Runs the SpecAn mode plug-in from the command line against a simulated device, or only lists the
 * mode when given no arguments. Run sorts the arguments into settings, readings, actions and an
 * optional tone, builds a HostSession from the first argument, then works through a fixed order:
 * report what was created, select the measurement, apply settings, put readings, configure, run
 * each action, print the settings panels, measure, and print the results. Report only reads the
 * HostSession and writes to the given writer, except that printing an IQ record trace briefly
 * changes its record count. Each step relies on the HostSession state left by the steps before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace SpecAnHost
{
    /// <summary>
    /// Does the host's part for the SpecAn mode plug-in on the simulated device:
    /// SpecAnHost.exe [measurement] [Tag=value | Tag[index]=value ...] [--tone FREQ,POWER]
    ///                [--reading Tag=value | Tag[index]=value ...] [--action Tag ...]
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Group 1 is the tag, group 2 the optional bracketed index, and group 3 everything after
        /// the first '=', because a tag cannot contain '='; for example "Foo[2]=1,2" gives Foo, 2
        /// and "1,2", and "Foo=" gives an empty value.
        /// </summary>
        private static readonly Regex Setting = new Regex(@"^(\w+)(?:\[(\d+)\])?=(.*)$");

        /// <summary>
        /// Any exception from a run ends here: the whole exception goes to standard error and the
        /// exit code is 1, otherwise 0.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                Run(args, Console.Out);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }

        /// <summary>
        /// The writer is a parameter so that a caller can capture everything the run prints instead
        /// of using the console.
        /// </summary>
        public static void Run(string[] args, TextWriter output)
        {
            // With no arguments only the mode's metadata is listed, so no device session is
            // opened.
            var export = HostSession.LoadModeExport();
            var factory = export.Value;
            if (args.Length == 0)
            {
                ListMode(export, output);
                return;
            }

            var settings = new List<Match>();
            var readings = new List<Match>();
            var actions = new List<string>();
            double? toneFrequency = null;
            var tonePower = -10.0;
            // The loop starts at 1 because args[0] is the measurement name handed to HostSession.
            // The options that take a value read the next argument and skip it; if such an option
            // comes last, the index runs past the array and Main reports the exception.
            for (var i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--tone":
                        // The power part is optional: "1e9" keeps the power at -10.0, while
                        // "1e9,-20" sets it to -20; parts after the second are ignored.
                        var parts = args[++i].Split(',');
                        toneFrequency = double.Parse(parts[0], CultureInfo.InvariantCulture);
                        tonePower = parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : tonePower;
                        break;
                    case "--reading":
                        readings.Add(Parse(args[++i]));
                        break;
                    case "--action":
                        actions.Add(args[++i]);
                        break;
                    // Any other argument must be Tag=value or Tag[index]=value, or Parse throws.
                    default:
                        settings.Add(Parse(args[i]));
                        break;
                }
            }

            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            // Throws an ArgumentException that lists the mode's measurements if args[0] names none
            // of them.
            var host = new HostSession(factory, args[0], session);
            if (toneFrequency.HasValue)
            {
                session.SetSimulatedTone(toneFrequency.Value, tonePower);
            }
            var report = new Report(host, output);
            report.Created();
            // The measurement is enabled and configured before the user's settings, so those
            // settings change a selected measurement, and this first Configure also sends the
            // attributes that override driver defaults.
            host.Select();

            foreach (var setting in settings)
            {
                // A refused setting prints its reason and the run goes on with the next one.
                var reason = host.Apply(setting.Groups[1].Value, Index(setting), setting.Groups[3].Value);
                output.WriteLine(reason == null ? "set " + setting.Value : "refused " + setting.Value + ": " + reason);
            }

            foreach (var reading in readings)
            {
                // The value is split on commas into doubles: "3.5" goes to the device as one
                // double, "1,2" as a double array of two; a part that is not a number throws.
                var values = reading.Groups[3].Value.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                host.PutReading(reading.Groups[1].Value, Index(reading), values.Length == 1 ? (object)values[0] : values);
                output.WriteLine("reading " + reading.Value);
            }

            // Settings and readings change attributes without sending them; this pass checks
            // states and then sends everything that changed in one Configure.
            host.CheckStates();
            host.Configure();
            foreach (var action in actions)
            {
                output.WriteLine("reference level before " + action + ": " + host.QueryAttribute(AttributeTag.ReferenceLevel.ToString()).FormattedValue);
                // An unknown tag gives null here, so no measurement is made and RunAction then
                // throws; a disabled action causes one measurement, and if the action is still
                // disabled afterwards RunAction throws.
                if (host.Find(action)?.Enabled == false)
                {
                    // A disabled button waits for something a run gives (e.g. a measured trace).
                    output.WriteLine(action + " is disabled; measuring first");
                    host.Measure();
                    host.CheckStates();
                }

                // Snapshot of each attribute's shown value, keyed by the attribute object, so that
                // the line after the action can list only the attributes whose text changed;
                // attributes that did not exist before the action are left out of that list.
                var before = host.AllAttributes.ToDictionary(a => a, a => a.FormattedValue);
                host.RunAction(action);
                host.CheckStates();
                host.Configure();
                output.WriteLine("action " + action + " done; reference level now " + host.QueryAttribute(AttributeTag.ReferenceLevel.ToString()).FormattedValue);
                // The waveform is printed when the device holds one, and also after the AMPM load
                // action even when it holds none, so a load that did not reach the device shows
                // "none".
                var referenceWaveform = session.GetSpecAnSignalConfiguration().Ampm.Configuration.ReferenceWaveform;
                if (referenceWaveform != null || action == AttributeTag.AMPM_LoadReferenceWaveformActionButton.ToString())
                {
                    output.WriteLine("device's AMPM reference waveform: " + (referenceWaveform == null ? "none" : referenceWaveform.SampleCount + " samples"));
                }

                output.WriteLine("  changed: " + string.Join("; ", host.AllAttributes.Where(a => before.TryGetValue(a, out var value) && value != a.FormattedValue)));
            }

            // Panels are printed after all actions so they show the final settings; Results comes
            // after Measure because it prints the values Measure read back.
            report.Panels();
            host.Measure();
            report.Results();
        }

        private static void ListMode(Lazy<IModeFactory, IModeFactoryInformation> export, TextWriter output)
        {
            var factory = export.Value;
            output.WriteLine("Mode: " + export.Metadata.DisplayName + " (" + export.Metadata.ModeName + ")");
            output.WriteLine("  capture raw IQ data: " + factory.IsCaptureRawIQDataSupported);
            output.WriteLine("  import generation configuration file: " + factory.IsImportGenerationConfigurationFileSupported);
            output.WriteLine("  force all traces enabled: " + factory.IsForceAllTracesEnabledSupported);
            output.WriteLine("Measurements:");
            foreach (var name in factory.GetSupportedMeasurements())
            {
                output.WriteLine("  " + name + " (enabled attribute " + factory.MeasurementEnabledAttributeIdentifiersByName[name] + ")");
            }
        }

        /// <summary>
        /// The Match itself is returned so that callers can read the tag, index and value groups.
        /// </summary>
        private static Match Parse(string text)
        {
            var match = Setting.Match(text);
            return match.Success ? match : throw new ArgumentException("expected Tag=value or Tag[index]=value, got '" + text + "'");
        }

        /// <summary>
        /// No brackets means no index, and the attribute is then looked up without regard to
        /// repeated collections.
        /// </summary>
        private static int? Index(Match match) => match.Groups[2].Success ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : (int?)null;
    }

    /// <summary>Prints what the plug-in created and computed.</summary>
    internal sealed class Report
    {
        private readonly HostSession _host;
        private readonly TextWriter _output;

        public Report(HostSession host, TextWriter output)
        {
            _host = host;
            _output = output;
        }

        /// <summary>
        /// Prints counts and tag lists as they stand right after the HostSession is built.
        /// </summary>
        public void Created()
        {
            var measurement = _host.Measurement;
            _output.WriteLine("Mode attributes: " + _host.ModeAttributes.Count + "; markers: " + _host.Markers.Instances.Count);
            _output.WriteLine("Measurement: " + measurement.Name + " (" + measurement.ShortName + "), " + measurement.Attributes.Count() + " settings, "
                + measurement.Results.Count() + " results, " + measurement.AttributeCollections.Count() + " setting collections, "
                + measurement.ResultCollections.Count() + " result collections, " + measurement.Traces.Count() + " traces");
            _output.WriteLine("Attributes overriding driver defaults: " + string.Join(", ", _host.Overrides.Select(a => a.Tag)));
            _output.WriteLine("Attributes queried in errored state: " + string.Join(", ", _host.QueriedInErroredState.Select(a => a.Tag)));
            _output.WriteLine("Data capture tags: " + string.Join(", ", _host.ModeFactory.GetDataCaptureConfigurationAttributesTag().Concat(measurement.GetDataCaptureConfigurationAttributesTag())));
        }

        /// <summary>
        /// One builder is shared by every panel call; the trigger section writes its items into it,
        /// and whatever the builder holds afterwards is printed under "Trigger".
        /// </summary>
        public void Panels()
        {
            var modePanel = (IModeSettingsPanelSingleMeasurement)_host.ModeFactory.CreateSettingsPanel();
            var panel = (IMeasurementSettingsPanelSingleMeasurement)_host.Measurement.SettingsPanel;
            var attributes = _host.AttributeDictionary;
            var collections = _host.CollectionDictionary;
            var builder = new SettingsPanelBuilder();
            _output.WriteLine("== " + modePanel.ModeName + " settings panel, tier 1 ==");
            Entries("Personality", modePanel.CreatePersonalityTier1ViewModelAttributes(builder, attributes));
            Entries("Measurement setup", panel.CreateMeasurementSetupTier1ViewModelAttributes(builder, attributes, collections));
            Entries("Frequency", modePanel.CreateFrequencyTier1ViewModelAttributes(builder, attributes, panel));
            Entries("Amplitude", modePanel.CreateAmplitudeTier1ViewModelAttributes(builder, attributes, panel));
            Entries("Bandwidth", modePanel.CreateBandwidthTier1ViewModelAttributes(builder, attributes, panel));
            Entries("Trace", modePanel.CreateTraceTier1ViewModelAttributes(builder, attributes, panel));
            Entries("Common", modePanel.CreateCommonTier1ViewModelAttributes(builder, attributes));
            Entries(_host.Measurement.ShortName, panel.CreateTier1ViewModelAttributes(builder, attributes, collections));
            // The callback prints the tags of the trigger type and force attributes it receives,
            // either of which may be null, and returns a writer that nothing reads.
            modePanel.CreateTriggerSection(builder, builder, attributes, (type, force) =>
            {
                _output.WriteLine("  Trigger [" + type?.Tag + ", " + force?.Tag + "]");
                return new StringWriter();
            });
            Entries("Trigger", builder.Items);
            _output.WriteLine("== tier 2 ==");
            // Each tier-two creator returns a delegate, which is called at once to build its list.
            Entries("Frequency", modePanel.CreateFrequencyTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(builder, attributes, collections, panel)());
            Entries("Span", modePanel.CreateSpanTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections, panel)());
            Entries("Amplitude", modePanel.CreateAmplitudeTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(builder, attributes, collections, panel)());
            Entries("Bandwidth", modePanel.CreateBandwidthTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(builder, attributes, collections, panel)());
            Entries("Trace", modePanel.CreateTraceTier2ViewModelAttributeListCreatorDelegate(builder, attributes, collections, panel)());
            Entries("Trigger", modePanel.CreateTriggerTier2ViewModelAttributeListCreatorDelegate(builder, attributes)());
            // The measurement's own tier-two pages are listed by label and identifier, each built
            // by calling its Creator.
            foreach (var item in panel.CreateTierTwoListItems(builder, attributes, collections))
            {
                Entries(item.Label + " (" + item.Identifier + ")", item.Creator());
            }
        }

        public void Results()
        {
            _output.WriteLine("== " + _host.Measurement.Name + " results ==");
            foreach (var grouping in _host.Measurement.GetResultsTablesGroupings())
            {
                foreach (var table in grouping.Tables)
                {
                    // A table whose name equals its grouping's name is headed by that name once;
                    // otherwise the heading is "grouping / table".
                    _output.WriteLine("[" + (grouping.Name == table.Name ? table.Name : grouping.Name + " / " + table.Name) + "] " + string.Join(" | ", table.Columns));
                    foreach (var row in table.Rows)
                    {
                        // An empty cell is printed as "-".
                        _output.WriteLine("  " + row.Label + ": " + string.Join(" | ", row.Cells.Select(c => c?.FormattedValue ?? "-")));
                    }
                }
            }

            foreach (var collection in _host.Measurement.ResultCollections)
            {
                _output.WriteLine("Result collection " + collection.IndexAttribute.Tag + ": " + collection.Instances.Count + " instances");
            }

            foreach (var trace in _host.Measurement.DefaultVisibleTraces ?? Enumerable.Empty<ITrace>())
            {
                _output.WriteLine("Trace " + trace.Name + " (" + trace.Key + ")");
                var records = trace.Records?.Instances;
                var xValues = trace.AxisAttributes.Select(a => a.Value).OfType<double[]>().FirstOrDefault();
                foreach (var data in trace.DataAttributes.Where(d => d != null))
                {
                    // A record's index is the number of records before the first one holding this
                    // data attribute; for data in no record this equals the record count.
                    var index = records == null ? string.Empty : "[" + records.TakeWhile(r => !r.Attributes.Contains(data)).Count() + "]";
                    // When the trace has a double[] axis and the data is a double[], they are
                    // paired point by point, with Zip stopping at the shorter array; any other
                    // data goes through the general Summary.
                    var summary = xValues != null && data.Value is double[] yValues ? Summary(xValues.Zip(yValues, (x, y) => (x, y)).ToList()) : Summary(data.Value);
                    _output.WriteLine("  " + data.Tag + index + ": " + summary + (data.Visible ? string.Empty : " (hidden)"));
                }

                // Only IQ record traces are asked for the record one past their count, which
                // HostSession does by raising the count by one and then restoring it.
                if (trace.Records?.CountAttribute.Tag == AttributeTag.IQ_NumberofRecords.ToString())
                {
                    _output.WriteLine("  record " + records.Count + " (past the count): " + Summary(_host.QueryPastLastRecord(trace)));
                }
            }

            // The printed marker number is its position in the collection, and markers whose type
            // reads "Off" are skipped.
            foreach (var (marker, index) in _host.Markers.Instances.Select((m, i) => (m, i)))
            {
                var type = marker.Attributes.First(a => a.Tag == AttributeTag.Marker_Type.ToString());
                if (type.FormattedValue != "Off")
                {
                    _output.WriteLine("Marker " + index + " " + type.FormattedValue + " (" + Value(marker, AttributeTag.Marker_Peak_Search) + (type.Enabled ? string.Empty : ", its trace is not shown") + "): X " + Value(marker, AttributeTag.Marker_X_Location) + ", Y " + Value(marker, AttributeTag.Marker_Y_Location));
                }
            }
        }

        /// <summary>
        /// Throws if the group has no attribute with that tag.
        /// </summary>
        private static string Value(IRepeatedAttributeGroup group, AttributeTag tag) => group.Attributes.First(a => a.Tag == tag.ToString()).FormattedValue;

        private void Entries(string title, IEnumerable<IViewModelAttribute> entries)
        {
            _output.WriteLine("  " + title + ":");
            foreach (var entry in entries ?? Enumerable.Empty<IViewModelAttribute>())
            {
                Entry(entry, "    ");
            }
        }

        /// <summary>
        /// Prints one view-model entry and then its children, each level indented two more spaces;
        /// a label is printed only when it is non-empty, and the attribute line is indented further
        /// only under a label.
        /// </summary>
        private void Entry(IViewModelAttribute entry, string indent)
        {
            if (entry == null)
            {
                return;
            }

            if (entry.Label.Length > 0)
            {
                _output.WriteLine(indent + entry.Label + ":");
            }

            if (entry.Attributes.Count > 0)
            {
                _output.WriteLine(indent + (entry.Label.Length > 0 ? "  " : string.Empty)
                    + string.Join(" | ", entry.Attributes.Select(a => a == null ? "(empty)" : a.Tag + " = " + a.FormattedValue + (a.Visible ? string.Empty : " (hidden)") + (a.Enabled ? string.Empty : " (disabled)"))));
            }

            foreach (var child in entry.Children)
            {
                Entry(child, indent + "  ");
            }
        }

        /// <summary>Point count, x range and peak of trace data.</summary>
        internal static string Summary(object data)
        {
            // Cases are tested top to bottom, so the waveform and spectrum types are matched
            // before the general enumerable case, which summarizes each element on its own and
            // joins the parts.
            switch (data)
            {
                case null:
                    return "no data";
                case AnalogWaveform<float> waveform:
                    // The x of sample i is Start + i * Increment; with a start of 0 and an
                    // increment of 0.5, sample 4 lies at x 2.
                    return Summary(waveform.GetRawData().Select((y, i) => (waveform.PrecisionTiming.Start + i * waveform.PrecisionTiming.Increment, (double)y)).ToList());
                case Spectrum<float> spectrum:
                    return Summary(spectrum.GetData().Select((y, i) => (spectrum.StartFrequency + i * spectrum.FrequencyIncrement, (double)y)).ToList());
                case PointWaveform points:
                    return Summary(points.Samples.Select(p => (p.X, p.Y)).ToList());
                case GenericWaveform<ComplexSingle> complex:
                    var samples = complex.GetData();
                    // The time range is shown only when the waveform carries its timing as an
                    // extended property; it ends one increment past the last sample, so 100
                    // samples from 0 at 1e-6 s read "t 0 to 0.0001 s".
                    var timing = complex.ExtendedProperties.TryGetValue("PrecisionWaveformTiming", out var t) ? (PrecisionWaveformTiming)t : null;
                    return samples.Length + " samples"
                        + (timing == null ? string.Empty : string.Format(CultureInfo.InvariantCulture, ", t {0:G6} to {1:G6} s", timing.Start, timing.Start + samples.Length * timing.Increment))
                        + ", first " + string.Join(" ", samples.Take(3).Select(s => "(" + s.Real.ToString("G4", CultureInfo.InvariantCulture) + ", " + s.Imaginary.ToString("G4", CultureInfo.InvariantCulture) + ")"));
                case System.Collections.IEnumerable many:
                    var parts = many.Cast<object>().Select(Summary).ToList();
                    return parts.Count == 0 ? "no data" : parts.Count + " parts: " + string.Join("; ", parts);
                default:
                    return data.ToString();
            }
        }

        /// <summary>
        /// The x range comes from the first and last points, not from the smallest and largest x.
        /// The peak is the highest Y, and among equal highs the earliest point, because the sort
        /// keeps input order. For (1,-5), (2,3), (3,3) the result is "3 points, x 1 to 3, peak 3 at
        /// 2".
        /// </summary>
        internal static string Summary(IReadOnlyList<(double X, double Y)> points)
        {
            if (points.Count == 0)
            {
                return "0 points";
            }

            var peak = points.OrderByDescending(p => p.Y).First();
            return string.Format(CultureInfo.InvariantCulture, "{0} points, x {1:G6} to {2:G6}, peak {3:G6} at {4:G6}", points.Count, points[0].X, points[points.Count - 1].X, peak.Y, peak.X);
        }
    }
}
