// Location はデータモデルのロケーションを指す（MAUI の暗黙 using の Microsoft.Maui.Devices.Sensors.Location ではない）
global using Location = MelleLix.ZaikoSuite.DataModel.Master.Location;
