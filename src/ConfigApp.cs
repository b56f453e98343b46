/*
 * Holds application-wide settings as static fields, along with static setter delegates that other
 * code calls to change them. The delegates are created only by the private constructor, which runs
 * the first time This() is called. Before that they are null, so callers using ?.Invoke do
 * nothing. The settings are plain strings and enum values with no change notification, so readers
 * see a new value only when they next read the field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace LabelingApp
{
    public class ConfigApp
    {
        #region Singleton
        public static ConfigApp _this;
        /// <summary>
        /// Creates the single instance on first call and does nothing on later calls; its effect
        /// that matters is wiring the ActionSet delegates in the constructor.
        /// </summary>
        public static void This()
        {
            if (_this == null) _this = new ConfigApp();
        }
        private ConfigApp()
        {
            // Each lambda writes straight into a static field; ActionSetBatchSize stores into
            // BactchSize.
            ActionSetModeLabel = (mode)=> ModeLabel = mode;

            ActionSetImageFormat = (mode) => ImageFormat = mode;
            ActionSetModelName = (modelName) => NameYoloModel = modelName;
            ActionSetBatchSize = (batchSize) => BactchSize = batchSize;
            ActionSetEpochs = (epochs) => Epochs = epochs;
            ActionSetDevice = (device) => Device = device;

        }
        #endregion
        public enum MODELABEL
        {
            RECTANGLE = 0,
            POLYGON = 1
        }
        public enum IMAGEFORMAT
        {
            PNG = 0,
            JPG = 1,
            BMP = 2,
            JPGE = 3
        }
        /// <summary>
        /// Labelling starts in rectangle mode until a ribbon toggle calls ActionSetModeLabel.
        /// </summary>
        public static MODELABEL ModeLabel = MODELABEL.RECTANGLE;
        /// <summary>
        /// Stored with a leading wildcard, in the form of a file search pattern, and
        /// ActionSetImageFormat replaces the whole string.
        /// </summary>
        public static string ImageFormat = "*.jpg";

        public static Action<MODELABEL> ActionSetModeLabel;
        public static Action<string> ActionSetImageFormat;

        public static Action<string> ActionSetModelName;
        public static Action<string> ActionSetBatchSize;
        public static Action<string> ActionSetEpochs;
        public static Action<string> ActionSetDevice;


        /// <summary>
        /// Class colours are chosen by index modulo the number of brushes, so the twelfth class
        /// reuses Red.
        /// </summary>
        public static List<Brush> listClassColor = new List<Brush>() { Brushes.Red,
            Brushes.LightGreen,
            Brushes.Yellow,
            Brushes.Magenta,
            Brushes.White,
            Brushes.Black,
            Brushes.DarkViolet,
            Brushes.DarkOrange,
            Brushes.DeepPink,
            Brushes.DeepSkyBlue,
            Brushes.Brown };//11 mau
        /// <summary>
        /// Counts classes for colour picking; set from the file length on load, raised on add and
        /// lowered on delete.
        /// </summary>
        public static int NumClass = 0;

        public static string folderLabel;
        public static string NameYoloModel;
        public static string Epochs;
        public static string BactchSize;
        public static string Device;
        public static String PathClassed;

        public const byte m_backgroundDefault = 45;
    }
}
