using System.Configuration;

namespace ColdCallBlocker.Properties {
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsSaving event is raised before the setting values are saved.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono's provider saves an empty value for a setting that still holds its default and was never
            // assigned, and reads it back as empty; assigning each value to itself keeps it.
            if (System.Type.GetType("Mono.Runtime") != null) {
                foreach (SettingsPropertyValue value in this.PropertyValues) {
                    value.PropertyValue = value.PropertyValue;
                }
            }
        }
    }
}
