/*
 * Holds six double values; Duplicate builds a new StructAction from the same six fields, which
 * gives the same result as assigning the struct, since assignment already copies its fields.
 */
namespace DALSALIO.Structure {
    public struct StructAction {
        public double x;
        public double y;
        public double z;
        public double xx;
        public double yy;
        public double zz;

        public StructAction(double x, double y, double z, double xx, double yy, double zz) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.xx = xx;
            this.yy = yy;
            this.zz = zz;
        }

        public StructAction Duplicate() {
            return new StructAction(x, y, z, xx, yy, zz);
        }
    }
}
