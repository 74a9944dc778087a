// XDR_WeltevelPromotionMastDataToC is the promotion data message under its other name, as
// GameMainScene reads it: one message, XDR_GaeaPromotionMastDataToC, and its promotion record.
global using XDR_WeltevelPromotionMastDataToC = XDR_GaeaPromotionMastDataToC;
global using _WeltevelPromotionMastInfo = _GaeaPromotionMastInfo;
