// The mod model (AttrObj, ModModel, ModMemberModel, ModItemsModel, ModHelper, IModModel, DataType...) is MCodeConfig's.
global using MCodeConfig;
