namespace AppAltaLicencias
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.botAceptar = new System.Windows.Forms.Button();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNombreCompania = new System.Windows.Forms.Label();
            this.txtNombreCompania = new System.Windows.Forms.TextBox();
            this.lblHorasOficina = new System.Windows.Forms.Label();
            this.txtHorasOficina = new System.Windows.Forms.TextBox();
            this.lblCodigoPostal = new System.Windows.Forms.Label();
            this.txtCodigoPostal = new System.Windows.Forms.TextBox();
            this.lblCiudad = new System.Windows.Forms.Label();
            this.txtCiudad = new System.Windows.Forms.TextBox();
            this.lblProvincia = new System.Windows.Forms.Label();
            this.txtProvincia = new System.Windows.Forms.TextBox();
            this.lblDireccion = new System.Windows.Forms.Label();
            this.txtDireccion = new System.Windows.Forms.TextBox();
            this.lblPais = new System.Windows.Forms.Label();
            this.txtPais = new System.Windows.Forms.TextBox();
            this.lblTelefonos = new System.Windows.Forms.Label();
            this.txtTelefonos = new System.Windows.Forms.TextBox();
            this.lblMail = new System.Windows.Forms.Label();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.lblApellido = new System.Windows.Forms.Label();
            this.txtApellido = new System.Windows.Forms.TextBox();
            this.botCancelar = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.strExplicacion = new System.Windows.Forms.Label();
            this.txtLicencia = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // botAceptar
            // 
            this.botAceptar.Location = new System.Drawing.Point(275, 573);
            this.botAceptar.Name = "botAceptar";
            this.botAceptar.Size = new System.Drawing.Size(122, 32);
            this.botAceptar.TabIndex = 0;
            this.botAceptar.Text = "Grabar";
            this.botAceptar.UseVisualStyleBackColor = true;
            this.botAceptar.Click += new System.EventHandler(this.botAceptar_Click);
            // 
            // lblNombre
            // 
            this.lblNombre.ForeColor = System.Drawing.Color.Red;
            this.lblNombre.Location = new System.Drawing.Point(8, 33);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(251, 23);
            this.lblNombre.TabIndex = 2;
            this.lblNombre.Text = "Nombre";
            this.lblNombre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(8, 57);
            this.txtNombre.MaxLength = 50;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(251, 22);
            this.txtNombre.TabIndex = 3;
            this.txtNombre.TextChanged += new System.EventHandler(this.txtNombre_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNombreCompania);
            this.groupBox1.Controls.Add(this.txtNombreCompania);
            this.groupBox1.Controls.Add(this.lblHorasOficina);
            this.groupBox1.Controls.Add(this.txtHorasOficina);
            this.groupBox1.Controls.Add(this.lblCodigoPostal);
            this.groupBox1.Controls.Add(this.txtCodigoPostal);
            this.groupBox1.Controls.Add(this.lblCiudad);
            this.groupBox1.Controls.Add(this.txtCiudad);
            this.groupBox1.Controls.Add(this.lblProvincia);
            this.groupBox1.Controls.Add(this.txtProvincia);
            this.groupBox1.Controls.Add(this.lblDireccion);
            this.groupBox1.Controls.Add(this.txtDireccion);
            this.groupBox1.Controls.Add(this.lblPais);
            this.groupBox1.Controls.Add(this.txtPais);
            this.groupBox1.Controls.Add(this.lblTelefonos);
            this.groupBox1.Controls.Add(this.txtTelefonos);
            this.groupBox1.Controls.Add(this.lblMail);
            this.groupBox1.Controls.Add(this.txtMail);
            this.groupBox1.Controls.Add(this.lblApellido);
            this.groupBox1.Controls.Add(this.txtApellido);
            this.groupBox1.Controls.Add(this.lblNombre);
            this.groupBox1.Controls.Add(this.txtNombre);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(551, 373);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Datos de la Licencia";
            // 
            // lblNombreCompania
            // 
            this.lblNombreCompania.ForeColor = System.Drawing.Color.Black;
            this.lblNombreCompania.Location = new System.Drawing.Point(291, 312);
            this.lblNombreCompania.Name = "lblNombreCompania";
            this.lblNombreCompania.Size = new System.Drawing.Size(251, 17);
            this.lblNombreCompania.TabIndex = 22;
            this.lblNombreCompania.Text = "Nombre Compañía";
            this.lblNombreCompania.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNombreCompania
            // 
            this.txtNombreCompania.Location = new System.Drawing.Point(291, 336);
            this.txtNombreCompania.MaxLength = 100;
            this.txtNombreCompania.Name = "txtNombreCompania";
            this.txtNombreCompania.Size = new System.Drawing.Size(251, 22);
            this.txtNombreCompania.TabIndex = 23;
            // 
            // lblHorasOficina
            // 
            this.lblHorasOficina.ForeColor = System.Drawing.Color.Black;
            this.lblHorasOficina.Location = new System.Drawing.Point(8, 312);
            this.lblHorasOficina.Name = "lblHorasOficina";
            this.lblHorasOficina.Size = new System.Drawing.Size(251, 17);
            this.lblHorasOficina.TabIndex = 20;
            this.lblHorasOficina.Text = "Horas Oficina";
            this.lblHorasOficina.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHorasOficina
            // 
            this.txtHorasOficina.Location = new System.Drawing.Point(8, 336);
            this.txtHorasOficina.MaxLength = 100;
            this.txtHorasOficina.Name = "txtHorasOficina";
            this.txtHorasOficina.Size = new System.Drawing.Size(251, 22);
            this.txtHorasOficina.TabIndex = 21;
            // 
            // lblCodigoPostal
            // 
            this.lblCodigoPostal.ForeColor = System.Drawing.Color.Red;
            this.lblCodigoPostal.Location = new System.Drawing.Point(8, 256);
            this.lblCodigoPostal.Name = "lblCodigoPostal";
            this.lblCodigoPostal.Size = new System.Drawing.Size(251, 17);
            this.lblCodigoPostal.TabIndex = 18;
            this.lblCodigoPostal.Text = "Código Postal";
            this.lblCodigoPostal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCodigoPostal
            // 
            this.txtCodigoPostal.Location = new System.Drawing.Point(8, 280);
            this.txtCodigoPostal.MaxLength = 100;
            this.txtCodigoPostal.Name = "txtCodigoPostal";
            this.txtCodigoPostal.Size = new System.Drawing.Size(251, 22);
            this.txtCodigoPostal.TabIndex = 19;
            this.txtCodigoPostal.TextChanged += new System.EventHandler(this.txtCodigoPostal_TextChanged);
            // 
            // lblCiudad
            // 
            this.lblCiudad.ForeColor = System.Drawing.Color.Red;
            this.lblCiudad.Location = new System.Drawing.Point(291, 200);
            this.lblCiudad.Name = "lblCiudad";
            this.lblCiudad.Size = new System.Drawing.Size(251, 17);
            this.lblCiudad.TabIndex = 16;
            this.lblCiudad.Text = "Ciudad";
            this.lblCiudad.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCiudad
            // 
            this.txtCiudad.Location = new System.Drawing.Point(291, 224);
            this.txtCiudad.MaxLength = 100;
            this.txtCiudad.Name = "txtCiudad";
            this.txtCiudad.Size = new System.Drawing.Size(251, 22);
            this.txtCiudad.TabIndex = 17;
            this.txtCiudad.TextChanged += new System.EventHandler(this.txtCiudad_TextChanged);
            // 
            // lblProvincia
            // 
            this.lblProvincia.ForeColor = System.Drawing.Color.Red;
            this.lblProvincia.Location = new System.Drawing.Point(8, 200);
            this.lblProvincia.Name = "lblProvincia";
            this.lblProvincia.Size = new System.Drawing.Size(251, 17);
            this.lblProvincia.TabIndex = 14;
            this.lblProvincia.Text = "Provincia";
            this.lblProvincia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProvincia
            // 
            this.txtProvincia.Location = new System.Drawing.Point(8, 224);
            this.txtProvincia.MaxLength = 100;
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(251, 22);
            this.txtProvincia.TabIndex = 15;
            this.txtProvincia.TextChanged += new System.EventHandler(this.txtProvincia_TextChanged);
            // 
            // lblDireccion
            // 
            this.lblDireccion.ForeColor = System.Drawing.Color.Red;
            this.lblDireccion.Location = new System.Drawing.Point(291, 144);
            this.lblDireccion.Name = "lblDireccion";
            this.lblDireccion.Size = new System.Drawing.Size(251, 17);
            this.lblDireccion.TabIndex = 12;
            this.lblDireccion.Text = "Dirección";
            this.lblDireccion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDireccion
            // 
            this.txtDireccion.Location = new System.Drawing.Point(291, 168);
            this.txtDireccion.MaxLength = 100;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(251, 22);
            this.txtDireccion.TabIndex = 13;
            this.txtDireccion.TextChanged += new System.EventHandler(this.txtDireccion_TextChanged);
            // 
            // lblPais
            // 
            this.lblPais.ForeColor = System.Drawing.Color.Red;
            this.lblPais.Location = new System.Drawing.Point(8, 144);
            this.lblPais.Name = "lblPais";
            this.lblPais.Size = new System.Drawing.Size(251, 22);
            this.lblPais.TabIndex = 10;
            this.lblPais.Text = "Pais";
            this.lblPais.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPais
            // 
            this.txtPais.Location = new System.Drawing.Point(8, 168);
            this.txtPais.MaxLength = 100;
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(251, 22);
            this.txtPais.TabIndex = 11;
            this.txtPais.TextChanged += new System.EventHandler(this.txtPais_TextChanged);
            // 
            // lblTelefonos
            // 
            this.lblTelefonos.ForeColor = System.Drawing.Color.Red;
            this.lblTelefonos.Location = new System.Drawing.Point(291, 90);
            this.lblTelefonos.Name = "lblTelefonos";
            this.lblTelefonos.Size = new System.Drawing.Size(251, 17);
            this.lblTelefonos.TabIndex = 8;
            this.lblTelefonos.Text = "Telefonos";
            this.lblTelefonos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTelefonos
            // 
            this.txtTelefonos.Location = new System.Drawing.Point(291, 114);
            this.txtTelefonos.MaxLength = 100;
            this.txtTelefonos.Name = "txtTelefonos";
            this.txtTelefonos.Size = new System.Drawing.Size(251, 22);
            this.txtTelefonos.TabIndex = 9;
            this.txtTelefonos.TextChanged += new System.EventHandler(this.txtTelefonos_TextChanged);
            // 
            // lblMail
            // 
            this.lblMail.ForeColor = System.Drawing.Color.Red;
            this.lblMail.Location = new System.Drawing.Point(8, 90);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(251, 17);
            this.lblMail.TabIndex = 6;
            this.lblMail.Text = "Correo Electrónico";
            this.lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMail
            // 
            this.txtMail.Location = new System.Drawing.Point(8, 114);
            this.txtMail.MaxLength = 100;
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(251, 22);
            this.txtMail.TabIndex = 7;
            this.txtMail.TextChanged += new System.EventHandler(this.txtMail_TextChanged);
            this.txtMail.Validating += new System.ComponentModel.CancelEventHandler(this.txtMail_Validating);
            // 
            // lblApellido
            // 
            this.lblApellido.ForeColor = System.Drawing.Color.Red;
            this.lblApellido.Location = new System.Drawing.Point(291, 33);
            this.lblApellido.Name = "lblApellido";
            this.lblApellido.Size = new System.Drawing.Size(251, 17);
            this.lblApellido.TabIndex = 4;
            this.lblApellido.Text = "Apellido";
            this.lblApellido.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtApellido
            // 
            this.txtApellido.Location = new System.Drawing.Point(291, 57);
            this.txtApellido.MaxLength = 50;
            this.txtApellido.Name = "txtApellido";
            this.txtApellido.Size = new System.Drawing.Size(251, 22);
            this.txtApellido.TabIndex = 5;
            this.txtApellido.TextChanged += new System.EventHandler(this.txtApellido_TextChanged);
            // 
            // botCancelar
            // 
            this.botCancelar.Location = new System.Drawing.Point(432, 573);
            this.botCancelar.Name = "botCancelar";
            this.botCancelar.Size = new System.Drawing.Size(122, 32);
            this.botCancelar.TabIndex = 2;
            this.botCancelar.Text = "Salir";
            this.botCancelar.UseVisualStyleBackColor = true;
            this.botCancelar.Click += new System.EventHandler(this.botCancelar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.strExplicacion);
            this.groupBox2.Controls.Add(this.txtLicencia);
            this.groupBox2.Location = new System.Drawing.Point(12, 400);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(551, 157);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Código de Licencia";
            // 
            // strExplicacion
            // 
            this.strExplicacion.ForeColor = System.Drawing.Color.Black;
            this.strExplicacion.Location = new System.Drawing.Point(8, 65);
            this.strExplicacion.Name = "strExplicacion";
            this.strExplicacion.Size = new System.Drawing.Size(534, 65);
            this.strExplicacion.TabIndex = 24;
            this.strExplicacion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLicencia
            // 
            this.txtLicencia.Location = new System.Drawing.Point(8, 28);
            this.txtLicencia.MaxLength = 100;
            this.txtLicencia.Name = "txtLicencia";
            this.txtLicencia.ReadOnly = true;
            this.txtLicencia.Size = new System.Drawing.Size(251, 22);
            this.txtLicencia.TabIndex = 24;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 620);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.botCancelar);
            this.Controls.Add(this.botAceptar);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.Text = "Datos de Licencia";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button botAceptar;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.Label lblApellido;
        private System.Windows.Forms.TextBox txtApellido;
        private System.Windows.Forms.Label lblCiudad;
        private System.Windows.Forms.TextBox txtCiudad;
        private System.Windows.Forms.Label lblProvincia;
        private System.Windows.Forms.TextBox txtProvincia;
        private System.Windows.Forms.Label lblDireccion;
        private System.Windows.Forms.TextBox txtDireccion;
        private System.Windows.Forms.Label lblPais;
        private System.Windows.Forms.TextBox txtPais;
        private System.Windows.Forms.Label lblTelefonos;
        private System.Windows.Forms.TextBox txtTelefonos;
        private System.Windows.Forms.Label lblNombreCompania;
        private System.Windows.Forms.TextBox txtNombreCompania;
        private System.Windows.Forms.Label lblHorasOficina;
        private System.Windows.Forms.TextBox txtHorasOficina;
        private System.Windows.Forms.Label lblCodigoPostal;
        private System.Windows.Forms.TextBox txtCodigoPostal;
        private System.Windows.Forms.Button botCancelar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtLicencia;
        private System.Windows.Forms.Label strExplicacion;
    }
}
