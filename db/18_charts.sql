-- 销售分析：按会计年汇总仓库的销售出库单（Kf_SellOutBillMain/Sub），每月一列另加合计
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Month;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Cus;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Cus2;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_CP;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_CP2;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Mx;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Mx2;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Type;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Quyu;
DROP PROCEDURE IF EXISTS h_p_Xs_SellOutBill_Sum;

DELIMITER //
-- 公共过程：年 HYear（0 为所有年）；产品、客户、大类、区域的代码范围（空为不限）；
-- sGroup 分组：Cus 客户、CP 产品、Mx 客户+产品、Type 大类、Quyu 区域；
-- HSumFlag=1 时改按物料大类（代码取前 HLevel 段）分类汇总；bMoney=1 取金额，否则取数量
CREATE PROCEDURE h_p_Xs_SellOutBill_Month(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), sGroup VARCHAR(10), HLevel INT, HSumFlag INT, bMoney INT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE sKey, sGroupBy, sCols, sVal TEXT;
  SET sVal = IF(bMoney = 1, 's.HMoney', 's.HQty');
  IF HSumFlag = 1 THEN
    SET sKey = CONCAT('SUBSTRING_INDEX(t.HNumber,''.'',', GREATEST(HLevel, 1), ') 大类代码,MAX(tl.HName) 大类名称');
    SET sGroupBy = '1';
  ELSEIF sGroup = 'Cus' THEN
    SET sKey = 'c.HNumber 客户代码,c.HName 客户名称'; SET sGroupBy = 'c.HNumber,c.HName';
  ELSEIF sGroup = 'CP' THEN
    SET sKey = 'mt.HNumber 产品代码,mt.HName 产品名称,mt.HModel 规格型号'; SET sGroupBy = 'mt.HNumber,mt.HName,mt.HModel';
  ELSEIF sGroup = 'Mx' THEN
    SET sKey = 'c.HNumber 客户代码,c.HName 客户名称,mt.HNumber 产品代码,mt.HName 产品名称,mt.HModel 规格型号';
    SET sGroupBy = 'c.HNumber,c.HName,mt.HNumber,mt.HName,mt.HModel';
  ELSEIF sGroup = 'Type' THEN
    SET sKey = 't.HNumber 大类代码,t.HName 大类名称'; SET sGroupBy = 't.HNumber,t.HName';
  ELSE
    SET sKey = 'r.HNumber 区域代码,r.HName 区域名称'; SET sGroupBy = 'r.HNumber,r.HName';
  END IF;
  SET sCols = '';
  WHILE i <= 12 DO
    SET sCols = CONCAT(sCols, ',SUM(CASE WHEN m.HPeriod=', i, ' THEN ', sVal, ' ELSE 0 END) `', i, '月`');
    SET i = i + 1;
  END WHILE;
  SET @sql = CONCAT('SELECT ', sKey, sCols, ',SUM(', sVal, ') 合计',
    ' FROM Kf_SellOutBillMain m JOIN Kf_SellOutBillSub s ON s.HInterID=m.HInterID',
    ' JOIN Gy_Material mt ON mt.HItemID=s.HMaterID JOIN Gy_Customer c ON c.HItemID=m.HCusID',
    ' LEFT JOIN Gy_MaterType t ON t.HItemID=mt.HMaterTypeID LEFT JOIN Gy_Region r ON r.HItemID=c.HRegionID',
    ' LEFT JOIN Gy_MaterType tl ON tl.HNumber=SUBSTRING_INDEX(t.HNumber,''.'',', GREATEST(HLevel, 1), ')',
    ' WHERE (', HYear, '=0 OR m.HYear=', HYear, ')',
    ' AND (', QUOTE(BM), '='''' OR mt.HNumber>=', QUOTE(BM), ') AND (', QUOTE(EM), '='''' OR mt.HNumber<=', QUOTE(EM), ')',
    ' AND (', QUOTE(BC), '='''' OR c.HNumber>=', QUOTE(BC), ') AND (', QUOTE(EC), '='''' OR c.HNumber<=', QUOTE(EC), ')',
    ' AND (', QUOTE(BT), '='''' OR t.HNumber>=', QUOTE(BT), ') AND (', QUOTE(ET), '='''' OR t.HNumber<=', QUOTE(ET), ')',
    ' AND (', QUOTE(BR), '='''' OR r.HNumber>=', QUOTE(BR), ') AND (', QUOTE(ER), '='''' OR r.HNumber<=', QUOTE(ER), ')',
    ' GROUP BY ', sGroupBy, ' ORDER BY 1');
  PREPARE st FROM @sql;
  EXECUTE st;
  DEALLOCATE PREPARE st;
END//

CREATE PROCEDURE h_p_Xs_SellOutBill_Cus(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HLevel INT, HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Cus', HLevel, HSumFlag, 0)//
CREATE PROCEDURE h_p_Xs_SellOutBill_Cus2(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HLevel INT, HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Cus', HLevel, HSumFlag, 1)//
CREATE PROCEDURE h_p_Xs_SellOutBill_CP(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HLevel INT, HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'CP', HLevel, HSumFlag, 0)//
CREATE PROCEDURE h_p_Xs_SellOutBill_CP2(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HLevel INT, HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'CP', HLevel, HSumFlag, 1)//
CREATE PROCEDURE h_p_Xs_SellOutBill_Mx(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50))
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Mx', 1, 0, 0)//
CREATE PROCEDURE h_p_Xs_SellOutBill_Mx2(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50))
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Mx', 1, 0, 1)//
CREATE PROCEDURE h_p_Xs_SellOutBill_Type(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Type', 1, HSumFlag, 0)//
CREATE PROCEDURE h_p_Xs_SellOutBill_Quyu(HYear INT, BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50),
  BT VARCHAR(50), ET VARCHAR(50), BR VARCHAR(50), ER VARCHAR(50), HSumFlag INT)
  CALL h_p_Xs_SellOutBill_Month(HYear, BM, EM, BC, EC, BT, ET, BR, ER, 'Quyu', 1, HSumFlag, 0)//

-- 销售综合查询分析：每个会计年一行
CREATE PROCEDURE h_p_Xs_SellOutBill_Sum(BM VARCHAR(50), EM VARCHAR(50), BC VARCHAR(50), EC VARCHAR(50))
  SELECT m.HYear 会计年, COUNT(DISTINCT m.HInterID) 单据数, SUM(s.HQty) 数量, SUM(s.HMoney) 金额
  FROM Kf_SellOutBillMain m JOIN Kf_SellOutBillSub s ON s.HInterID = m.HInterID
  JOIN Gy_Material mt ON mt.HItemID = s.HMaterID JOIN Gy_Customer c ON c.HItemID = m.HCusID
  WHERE (BM = '' OR mt.HNumber >= BM) AND (EM = '' OR mt.HNumber <= EM)
    AND (BC = '' OR c.HNumber >= BC) AND (EC = '' OR c.HNumber <= EC)
  GROUP BY m.HYear ORDER BY m.HYear//
DELIMITER ;
