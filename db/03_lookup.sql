-- 基础资料选择：物料连同其默认计量单位（其余资料直接读 db/01_base.sql 的表）
CREATE OR REPLACE VIEW h_v_Gy_Material AS
SELECT m.HItemID, m.HNumber, m.HName, m.HModel, m.HUnitID, IFNULL(u.HNumber, '') AS HUnitNumber, IFNULL(u.HName, '') AS HUnitName,
  m.HMaterTypeID
FROM Gy_Material m LEFT JOIN Gy_Unit u ON u.HItemID = m.HUnitID;
