// Types this assembly's files name without a using: they are Bravevia.Phoenix.UI.Controls' (114).
global using ObservableObject = Bravevia.Phoenix.UI.Controls.ObservableObject;
global using CheckType = Bravevia.Phoenix.UI.Controls.CheckType;
global using EffectTimes = Bravevia.Phoenix.UI.Controls.EffectTimes;
